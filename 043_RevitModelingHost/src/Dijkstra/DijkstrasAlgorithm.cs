using System;
using System.Collections.Generic;


namespace Dijkstra
{
    public static class DijkstrasAlgorithm
    {
        /// <summary>
        /// Runs the Dijkstra graph traversal algorithm on a graph constructed from a given node, accumulating weights and
        /// constructing labelled paths to final nodes.
        /// </summary>
        /// <typeparam name="TWeight">
        /// The data type of the weights representing the cost of evaluating each node. Any comparable type.
        /// </typeparam>
        /// <typeparam name="TLabel">The data type of the labels on the edges of the path. Any type.</typeparam>
        /// <param name="startNode">The initial node of the graph to traverse.</param>
        /// <param name="initialWeight">The initial weight of the start node. Must be the minimum value of any weight.</param>
        /// <param name="add">A function to add two weights to give another weight.</param>
        /// <param name="totalWeight">The total weight of the traversed path.</param>
        /// <returns>The labels of the sequence of edges of the shortest path from the start node to a final node.</returns>
        /// <remarks>
        ///     ASSUMPTION: All node weight are the result of their parent weights plus the previous weight: this means that
        ///     the graph is "directional", like a tree.
        /// </remarks>
        public static IEnumerable<TLabel> Run<TWeight, TLabel>(Node<TWeight, TLabel> startNode, TWeight initialWeight, Func<TWeight, TWeight, TWeight> add, out TWeight totalWeight)
            where TWeight : IComparable<TWeight>
        {
            // The start node is never added to visitedNodes, so an edge back to it can queue it
            // again.
            PriorityQueue<Node<TWeight, TLabel>, TWeight> queue = new PriorityQueue<Node<TWeight, TLabel>, TWeight>();
            queue.Add(startNode, initialWeight);

            HashSet<Node<TWeight, TLabel>> visitedNodes = new HashSet<Node<TWeight, TLabel>>();
            Dictionary<Node<TWeight, TLabel>, Edge<TWeight, TLabel>> parentEdges = new Dictionary<Node<TWeight, TLabel>, Edge<TWeight, TLabel>>();
            while (queue.Count > 0)
            {
                queue.Extract(out Node<TWeight, TLabel> nextNode, out TWeight weight);
                if (nextNode.IsFinal)
                {
                    List<TLabel> labels = new List<TLabel>();
                    // Walks parent edges back to the start; each edge stores the node it came
                    // from.
                    while (!nextNode.Equals(startNode))
                    {
                        Edge<TWeight, TLabel> parentEdge = parentEdges[nextNode];
                        labels.Add(parentEdge.Label);
                        nextNode = parentEdge.Node;
                    }

                    // Labels are gathered from the end back to the start, so they are reversed
                    // into path order.
                    labels.Reverse();
                    totalWeight = weight;
                    return labels;
                }

                foreach (Edge<TWeight, TLabel> edge in nextNode.Edges)
                {
                    // A node is marked visited the first time it is reached, not when it is taken
                    // from the queue, so a cheaper route found later is ignored. The result is the
                    // shortest only when the first route to every node is also its cheapest, as in
                    // a tree.
                    if (visitedNodes.Add(edge.Node))
                    {
                        // only explore apparently unvisited nodes (visited nodes may exist in queue)
                        TWeight accumulatedWeight = add(weight, edge.Weight);
                        queue.Add(edge.Node, accumulatedWeight);
                        // The parent edge holds the total weight up to that node, not the weight
                        // of the single step.
                        parentEdges[edge.Node] = new Edge<TWeight, TLabel>(accumulatedWeight, edge.Label, nextNode);
                    }
                }
            }

            // When no final node can be reached, the result is an empty path with the initial
            // weight; it is also empty when the start node is itself final.
            totalWeight = initialWeight;
            return new List<TLabel>();
        }
    }
}
