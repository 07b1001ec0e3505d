using CoreNodeModels;
using DesignScript.Builtin;
using DynamoPlayer;
using Newtonsoft.Json;
using ProtoCore.Mirror;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace DynamoPlayerExtension.Host.NodeHandlers
{
    /// <summary>
    /// The purpose of the WatchNodeHandler is to extract the properties and string representation of the value
    /// that we gotten from ToString to be in a more friendly tree text view.
    ///
    /// Methods contained in this class will convert a Watch node which is used in Dynamo to have UI for users to visualise
    /// the evaluation of data inside dynamo
    /// </summary>
    internal class WatchNodeHandler
    {
        /// <summary>
        /// Tree structure of the data we are going to extract from the evaluations of the Watch node
        /// </summary>
        private class WatchTreeItem
        {
            public string Text { get; set; }

            public string Value { get; set; }

            public string Prefix { get; set; }

            public List<WatchTreeItem> Children { get; set; }

            public bool IsEmpty()
            {
                // An item counts as empty only when it has no children and no text or value; an
                // empty list still sets Text to "List" and so is not empty.
                if (Children == null && String.IsNullOrEmpty(Text) && String.IsNullOrEmpty(Value))
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// This method will generate a json tree version of the string representation
        /// of what the node outputed
        /// </summary>
        /// <param name="node">The Watch Node to transform to have the Json representation</param>
        /// <returns>The Json tree of the node value</returns>
        public static String getWatchNodeValue (CoreNodeModels.Watch node)
        {
            if(node == null)
            {
                Logger.reportError("null watch node when getting value");
                return null;
            }
            if (node.CachedValue == null)
            {
                return null;
            }
            var realResult = node.CachedValue;
            WatchTreeItem tree = new WatchTreeItem();
            processWatchTree(tree, realResult);
            // An empty tree returns null so the client sees no value rather than an empty object.
            if (tree.IsEmpty())
            {
                return null;
            }
            return JsonConvert.SerializeObject(tree);
        }


        /// <summary>
        /// Function the recursively extract the structure of the result of the watch node
        /// note that dynamo data can be in other from nodes, they can inside of a list, dictionaries, etc.
        /// </summary>
        /// <param name="treeItem">Apply the properties we get from the realItem to the the treeItem</param>
        /// <param name="realItem">Get information of the current node</param>
        private static void processWatchTree(WatchTreeItem treeItem, Object realItem)
        {
            if(treeItem == null)
            {
                Logger.reportError("unexpected null tree item when processing watch tree");
                return;
            }
            if(realItem == null)
            {
                // A null element shows as "???" with an empty value, so the tree keeps its place
                // in a list.
                treeItem.Text = "???";
                treeItem.Value = "";
                return;
            }
            switch (realItem)
            {
                case ArrayList list:
                    int len = list.Count;
                    for(int k = 0; k < len; k++)
                    {
                        WatchTreeItem child = new WatchTreeItem();
                        if (treeItem.Children == null)
                        {
                            treeItem.Children = new List<WatchTreeItem>();
                        }
                        // List children are labelled with their index, starting at 0, so the
                        // client can show positions.
                        child.Prefix = k.ToString();
                        treeItem.Children.Add(child);
                        processWatchTree(child, list[k]);
                    }
                    treeItem.Text = "List";
                    break;
                case Dictionary dict:
                    // Keys are enumerated as strings, so every key in the dictionary is assumed to
                    // be a string.
                    foreach(string key in dict.Keys)
                    {
                        WatchTreeItem child = new WatchTreeItem();
                        if (treeItem.Children == null)
                        {
                            treeItem.Children = new List<WatchTreeItem>();
                        }
                        child.Prefix = key;
                        treeItem.Children.Add(child);
                        processWatchTree(child, dict.ValueAtKey(key));

                    }
                    treeItem.Text = "Dictionary";
                    break;
                default:
                        // Store the to string representation of the result by defult
                    try
                    {
                        treeItem.Text = realItem.ToString();
                        treeItem.Value = "";
                        // Extract the Id if the item has such a property
                        PropertyInfo prop = realItem.GetType().GetProperty("Id");
                        if (prop != null)
                        {
                            treeItem.Value = prop.GetValue(realItem, null).ToString();
                        }
                    }
                    catch
                    {
                        treeItem.Text = "???";
                        treeItem.Value = "";
                        Logger.reportError("exception when converting to string for watch");
                    }
                    break;
            }
        }


        /// <summary>
        /// This method will generate a json tree version of the string representation
        /// of a node cached value
        /// </summary>
        /// <param name="cachedValue">The cached value to transform to the Json representation</param>
        /// <returns>The Json tree of the cached value</returns>
        public static String getNodeCachedValue(MirrorData cachedValue)
        {
            if (cachedValue == null)
            {
                return null;
            }
            Object data = ProcessMirrorData(cachedValue);
            WatchTreeItem tree = new WatchTreeItem();
            processWatchTree(tree, data);
            if (tree.IsEmpty())
            {
                return null;
            }
            return JsonConvert.SerializeObject(tree);
        }

        /// <summary>
        /// This will process an output MirrorData and extract all it properties
        /// </summary>
        /// <param name="cachedValue"> The Mirror value we extract the properties from</param>
        /// <returns>The data output of a mirror node</returns>
        private static Object ProcessMirrorData(MirrorData cachedValue)
        {
            // Collections are turned into nested ArrayLists so processWatchTree can walk them like
            // list results; any other value is returned as its raw data.
            if (!cachedValue.IsCollection)
            {
                return cachedValue.Data;
            }
            else
            {
                ArrayList rtn = new ArrayList();
                foreach(var elem in cachedValue.GetElements())
                {
                    rtn.Add(ProcessMirrorData(elem));
                }
                return rtn;
            }
        }
    }
}
