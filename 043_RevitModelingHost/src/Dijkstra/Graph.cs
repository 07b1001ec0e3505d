using System;
using System.Collections.Generic;

namespace Dijkstra
{
    /// <summary>
    /// A node of the graph that DijkstrasAlgorithm walks: whether it ends a path, and its outgoing edges.
    /// </summary>
    public abstract class Node<TWeight, TLabel> : IEquatable<Node<TWeight, TLabel>>
    {
        public abstract bool IsFinal { get; }

        public abstract IEnumerable<Edge<TWeight, TLabel>> Edges { get; }

        public abstract bool Equals(Node<TWeight, TLabel> other);

        public override bool Equals(object obj)
        {
            return obj is Node<TWeight, TLabel> other && Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// An edge to a node, with its weight and label.
    /// </summary>
    public class Edge<TWeight, TLabel>
    {
        public Edge(TWeight weight, TLabel label, Node<TWeight, TLabel> node)
        {
            Weight = weight;
            Label = label;
            Node = node;
        }

        public TWeight Weight { get; private set; }

        public TLabel Label { get; private set; }

        public Node<TWeight, TLabel> Node { get; private set; }
    }

    /// <summary>
    /// A min-priority queue: Extract takes the item of the lowest priority (the earliest added among equals).
    /// </summary>
    public class PriorityQueue<TItem, TPriority> where TPriority : IComparable<TPriority>
    {
        private readonly List<KeyValuePair<TItem, TPriority>> _items = new List<KeyValuePair<TItem, TPriority>>();

        public int Count
        {
            get { return _items.Count; }
        }

        public void Add(TItem item, TPriority priority)
        {
            _items.Add(new KeyValuePair<TItem, TPriority>(item, priority));
        }

        public void Extract(out TItem item, out TPriority priority)
        {
            if (_items.Count == 0)
                throw new InvalidOperationException("The queue is empty.");
            int best = 0;
            for (int i = 1; i < _items.Count; i++)
            {
                if (_items[i].Value.CompareTo(_items[best].Value) < 0)
                    best = i;
            }
            item = _items[best].Key;
            priority = _items[best].Value;
            _items.RemoveAt(best);
        }
    }
}
