using CoreNodeModels;
using CoreNodeModels.Input;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Notes;
using Dynamo.Graph.Workspaces;
using DynamoPlayer;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using UnitsUI;
using Watch = CoreNodeModels.Watch;

namespace DynamoPlayerExtension.Host.NodeHandlers {

    /// <summary>
    /// This class will handle all the basic nodes that are not the CBN nodes.
    /// It will handle how to set the value of the node and how to validate the node base on 
    /// the Dynamo basic node types.
    /// </summary>
    internal class BasicNodesHandlers {

        /// <summary>
        /// This will handle the multiple selection setters
        /// </summary>
        /// <param name="node"> The node we want to set the value, this must be
        /// a multiple selection choice base node</param>
        /// <returns> The string version of the selection value</returns>
        public static string getSelectionNodeValue (NodeModel node)
        {
            // Serializing with SaveContext.Copy is used to read the selected element ids, because
            // the selection state is not otherwise reachable here; every child element named
            // "instance" with an "id" attribute counts as one selected item.
            XmlDocument doc = new XmlDocument();
            List<string> valueSelected = node.Serialize(doc, Dynamo.Graph.SaveContext.Copy).ChildNodes.Cast<XmlNode>()
                .Where(subNode =>
                    subNode.Name.Equals("instance") && subNode.Attributes != null && subNode.Attributes["id"] != null)
                .Select(subNode => subNode.Attributes["id"].Value).ToList();
            // An empty selection returns null rather than an empty string, so callers can tell
            // "nothing selected" apart from a value.
            if (valueSelected.Count == 0)
            {
                return null;
            }
            // We return the selected values separated by commas
            return string.Join(",", valueSelected);
        }


        /// <summary>
        /// This handler will initialized the choicelist of the dropdown handler and return it
        /// </summary>
        /// <param name="dropDownNode">Dynamo node that is a dropdown</param>
        /// <returns>The choice list values of the dropdown selection</returns>
        public static List<string> getDropdownNodeChoiceList (DSDropDownBase dropDownNode)
        {
             // Each choice is prefixed with its index, e.g. the third item "Wall" becomes
             // "2:Wall", so duplicate item names stay distinct and SelectedIndex maps straight
             // onto this list.
             return dropDownNode.Items.Select(
                (xx, idx) => string.Format("{0}:{1}", idx, xx.Name)
            ).ToList();
        }

        /// <summary>
        /// Return if the fileSystem Browser has been set or not
        /// </summary>
        /// <param name="fsb">The filesystembrowser node to check</param>
        /// <returns>true if we have value or false if we don't</returns>
        public static bool isEmptyFileOrDir (FileSystemBrowser fsb)
        {
            // A browser node counts as empty when its value is blank or ends with the localized
            // "no file selected" placeholder text, since that text sits in Value when nothing was
            // picked.
            return fsb.Value.Length == 0 || fsb.Value.EndsWith(Dynamo.Wpf.Properties.Resources.BrowserNodeNoFileSelected);
        }

        /// <summary>
        /// This function will return the value and send to the newNote if the node is
        /// a OUTPUT type.
        /// </summary>
        /// <param name="newNode">Node that is going to be returned</param>
        /// <param name="node">NodeModel related to this node</param>
        /// <returns>If we can convert it to a node with an OUTPUT type</returns>
        private static bool StringifyOutputNode(PlayerItemNode newNode, NodeModel node)
        {
            // Only OUTPUT nodes are handled here; returning false lets the caller fall through to
            // marking the node unsupported.
            if (newNode.Role != PlayerItemNode.NodeRole.OUTPUT)
            {
                return false;
            }
            switch (node)
            {
                case Watch watch:
                    newNode.Type = "watch";
                    newNode.Value = WatchNodeHandler.getWatchNodeValue(watch);
                    break;
                // There are two image watch node which both are subclasses of WatchImageCore
                case WatchImageCore watchImage:
                    newNode.Type = "image";
                    var id = node.GetAstIdentifierForOutputIndex(0);
                    // get the bitmap into a buffer to send back on the node value 
                    var pv = (System.Drawing.Bitmap)watchImage.CachedValue.Data;
                    if (pv == null)
                    {
                        Logger.reportError("a single image was not attached to the image output");
                        return false;
                    }
                    var ms = new MemoryStream();
                    // The bitmap is encoded as PNG and sent as base64 text so it fits in the JSON
                    // string value.
                    pv.Save(ms, ImageFormat.Png);

                    byte[] byteImage = ms.ToArray();
                    newNode.Value = Convert.ToBase64String(byteImage);
                    break;
                default:
                    newNode.Type = "watch";
                    newNode.Value = WatchNodeHandler.getNodeCachedValue(node.CachedValue);
                    break;
            }
            return true;
        }


        /// <summary>
        /// This function will return the value and send to the newNote if the node is
        /// a INPUT type.
        /// it will indicate to the node if it needs an Action on the node to be total valid
        /// </summary>
        /// <param name="newNode">Node that is going to be returned</param>
        /// <param name="node">NodeModel related to this node</param>
        /// <returns>If we can convert it to a node with an INPUT type</returns>
        private static bool StringifyInputNode(PlayerItemNode newNode, NodeModel node)
        {
            // Only INPUT nodes are handled here; a false return sends the node on to the output
            // handler.
            if(newNode.Role != PlayerItemNode.NodeRole.INPUT)
            {
                return false;
            }
            switch (node)
            {
                case DoubleInput doubleInput:
                    newNode.Type = "edit";
                    newNode.Value = doubleInput.Value;
                    if (string.IsNullOrEmpty(newNode.Value)) {
                        newNode.ActionNeeded = true;
                    }
                    break;
                case LengthFromString lengthFromString:
                    // Only a Length measure is supported; any other measure returns false so the
                    // node ends up "unsupported".
                    if (lengthFromString.Measure is DynamoUnits.Length len)
                    {
                        newNode.Type = "length";
                        // InvariantCulture keeps the decimal separator a dot whatever the host
                        // locale, so clients can parse the number.
                        newNode.Value = len.UnitValue.ToString(CultureInfo.InvariantCulture);
                        if (string.IsNullOrEmpty(newNode.Value))
                        {
                            newNode.ActionNeeded = true;
                        }
                        break;
                    }
                    return false;
                case UnitInput unitInput:
                    newNode.Type = "unit";
                    newNode.Value = unitInput.Value.ToString(CultureInfo.InvariantCulture);
                    newNode.UnitId = unitInput.SelectedUnit.TypeId;
                    break;
                case StringInput stringInput:
                    newNode.Type = "string";
                    newNode.Value = stringInput.Value;
                    break;
                case BoolSelector boolean:
                    newNode.Type = "bool";
                    newNode.Value = boolean.Value.ToString();
                    break;
                case FileSystemBrowser file:
                    // There are two FileSystems Input node type Directory and FileName
                    newNode.Type = node is Filename ? "filename" : "directory";
                    if (isEmptyFileOrDir(file)) {
                        newNode.Value = "";
                        newNode.ActionNeeded = true;
                    } else { 
                        newNode.Value = file.Value;
                    }
                    break;
                default:
                    // All the slider const are subclass of SliderBase so we are going to get all of them
                    // in this step. We set the Type, Value, Max, Min, Step and IsInt which will indicate that 
                    // this is a int or double const.
                    if (handleSliderNode<int>(node,newNode) || handleSliderNode<long>(node, newNode) ||
                         handleSliderNode<double>(node, newNode))
                    {
                        break;
                    }
                    // Selection nodes are checked before the dropdown switch; Cast returns null
                    // for any node that is not a SelectionBase subclass.
                    var selectable = SelectionBaseNodeHandler.Cast(node);
                    if (selectable != null)
                    {
                        // This will cover all the subclasses of the SelectionBase node,
                        // since the properties are not accessible for those types we use reflections to
                        // extract the values.

                        newNode.Type = "selector";
                        newNode.InfoText = selectable.Text;
                        newNode.Value = getSelectionNodeValue(node);
                        var selection_count = selectable.Selection.Count();
                        if (selection_count == 0)
                        {
                            newNode.ActionNeeded = true;
                        }
                        // we indicate the number of element were selected 
                        newNode.ExtraInfoText = selection_count.ToString();
                        break;
                    }
                    switch (node)
                    {
                        case DSDropDownBase dropdown:
                            newNode.Type = "dropdown";
                            newNode.ChoiceList = getDropdownNodeChoiceList(dropdown);
                            // A negative SelectedIndex means no choice is made, so Value stays
                            // unset and the client is asked to act.
                            if (dropdown.SelectedIndex >= 0)
                            {
                                newNode.Value = newNode.ChoiceList[dropdown.SelectedIndex];
                            }
                            else
                            {
                                newNode.ActionNeeded = true;
                            }

                            break;
                        case CoreNodeModels.Input.String stringNode:
                            newNode.Type = "string";
                            newNode.Value = stringNode.Value;
                            break;
                        default:
                            // Returning false here lets the output handler try the node, and
                            // failing that it is marked "unsupported".
                            return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// This function will return all the nodes that have an INPUT or OUTPUT roles in a list that
        /// later will placed in a Json so can be print out in the console. This function will get a specific
        /// node or all the nodes in a workspace, for controlling query purposes when there are not
        /// a node Id problem i.e, impossible to this error to happened since in the add
        /// we set the values but there is a try catch if fails
        /// </summary>
        /// <param name="workspace">The workspace related to the nodes We want to convert to string</param>
        /// <param name="nodeId">The id of the node we want to map to a specific Node if not specify
        /// the whole graph is going to be serialize</param>
        public static string StringifyNodesWithRoles(HomeWorkspaceModel workspace, string nodeId=null, bool getIssueInfo=true)
        {
            if (workspace == null)
            {
                Logger.reportError("null workspace when stringifying inputs");
                return null;
            }

            // When nodeId is given, an array of one is built, which may hold null if no node GUID
            // matches. The GUID match ignores case.
            var wtm = nodeId == null ? workspace.Nodes :
                                      new NodeModel[1] { (workspace.Nodes.FirstOrDefault(n => n.GUID.ToString().Equals(nodeId, StringComparison.OrdinalIgnoreCase))) };

            // Nodes with no role and no issues come back null from GetNodeData and are filtered
            // out here.
            var nodes = wtm.Where(n => n != null).Select(n => BasicNodesHandlers.GetNodeData(workspace, n, getIssueInfo)).Where(n => n != null).ToList();
            if(nodes.Count == 0)
            {
                // An unknown or unreported nodeId still returns one entry, marked invalid, so a
                // single-node query always gets an answer; a whole-graph query with nothing to
                // report returns null.
                if(nodeId != null)
                {
                    nodes.Add(new PlayerItemNode()
                    {
                        Id = nodeId,
                        IsValid = false
                    });
                } else
                {
                    return null;
                }
            }
            return JsonConvert.SerializeObject(nodes);
        }

        /// <summary>
        /// This function will transform an Dynamo node to a Player Node item with were we can store
        /// information like value type type of node role, etc.
        /// </summary>
        /// <param name="workspace">The Homeworkspace were the node reside in</param>
        /// <param name="node">The node we are going to extract information from</param>
        /// <returns>The PlayerItemNode we build from the dynamo node</returns>
        private static PlayerItemNode GetNodeData(HomeWorkspaceModel workspace, NodeModel node, bool getIssueInfo)
        {
            var newNode = new PlayerItemNode() { Id = node.GUID.ToString(),
                                                NickName = node.Name,
                                                Name = "Value",
                                                Role = PlayerItemNode.NodeRole.NONE };
            // will return any node with Issues i.e a Node that is not run due to there be issues with the graph
            var withIssueInfo = getIssueInfo && CheckAndStoreIssueInfosInPlayerItemNode(newNode, node);
            switch (node)
            {
                case Watch _:
                    // this is for backward compatibility for dyn and refactors graphs
                    newNode.LegacyOutput = !node.Name.Equals("watch", StringComparison.OrdinalIgnoreCase)
                                            && !node.IsSetAsOutput;
                    if (newNode.LegacyOutput || node.IsSetAsOutput){
                        newNode.Role = PlayerItemNode.NodeRole.OUTPUT;
                    }
                    break;
                default:
                    if (node.IsInputNode && node.IsSetAsInput)
                    {
                        newNode.Role = PlayerItemNode.NodeRole.INPUT;
                    }
                    else if (node.IsOutputNode && node.IsSetAsOutput)
                    {
                        newNode.Role = PlayerItemNode.NodeRole.OUTPUT;
                    }
                    break;
            }
            // Only Nodes that are of INPUT or OUTPUT, we are going to check if the node is valid and if we can extract the 
            // required value
            if (newNode.Role != PlayerItemNode.NodeRole.NONE)
            {
                // Every node with a role is returned, whether or not it has issues.
                withIssueInfo = true;
                // Transform all the the notes pinned to this node and use it as description in the Player Item 
                // This is very informal and it might have issues if multiple notes are placed in front of
                // the same node.
                var noteItem = workspace.Notes.FirstOrDefault(n => n?.PinnedNode?.GUID.Equals(node.GUID) == true);
                if (noteItem != null)
                {
                    newNode.Description = noteItem.Text;
                }
                // The input handler runs first; the output handler runs only when the input
                // handler returns false.
                if (!StringifyInputNode(newNode, node) && !StringifyOutputNode(newNode, node))
                {
                    newNode.Type = "unsupported";
                }
            }
            // Null means the node has no role and no issue, and the caller drops it.
            return withIssueInfo ? newNode : null;
        }

        /// <summary>
        /// Check the state of the node and get the type of issue and extract the sub"issues" form it
        /// if its deemed to not be a pass node.
        /// </summary>
        /// <param name="node">Player node we are going to store the issues</param>
        /// <param name="nodeModel">The node we are going to extract the issues from</param>
        /// <returns>If we have issues or not</returns>
        private static bool CheckAndStoreIssueInfosInPlayerItemNode(PlayerItemNode node, NodeModel nodeModel)
        {
            // only store issue nodes
            if (nodeModel.State == ElementState.Active || nodeModel.State == ElementState.Dead)
                return false;


            // Any other state that is neither a warning nor an error is still reported, with type
            // NONE.
            IssueType issueType = 
                (nodeModel.State == ElementState.Warning || nodeModel.State == ElementState.PersistentWarning) ? IssueType.WARNING
                : (nodeModel.State == ElementState.Error) ? IssueType.ERROR : IssueType.NONE; 

            node.IssueInfos = new List<IssueInfo>();
            foreach (var info in nodeModel.NodeInfos)
            {
                node.IssueInfos.Add(new IssueInfo() { Type = issueType, Message = info.Message });
            }
            return true;
        }

        /// <summary>
        /// Check the node to see if it is a subclass of SliderBase if it it transform it to a Player item node
        /// with all the information extracted from the all the inputs available
        /// </summary>
        /// <typeparam name="T">The type of the Slider i.e int or double</typeparam>
        /// <param name="node">The node we are going to check if it sub class of the Slider Base</param>
        /// <param name="newNode">The new node we are going to populated with the node values</param>
        /// <returns>If it a child node of slider base it will return true otherwise false</returns>
        private static bool handleSliderNode<T>(NodeModel node, PlayerItemNode newNode) where T : IComparable<T>
        {
            // Generic type arguments must match exactly, so a SliderBase<long> node fails the int
            // check and is caught by the long check.
            if (!(node is SliderBase<T> slider)) return false;
            newNode.Type = "slider";
            newNode.Value = Convert.ToString(slider.Value, CultureInfo.InvariantCulture);
            newNode.Min = Convert.ToString(slider.Min, CultureInfo.InvariantCulture);
            newNode.Max = Convert.ToString(slider.Max, CultureInfo.InvariantCulture);
            newNode.Step = Convert.ToString(slider.Step, CultureInfo.InvariantCulture);
            // Both int and long sliders are reported as integers; only double sliders are not.
            newNode.IsInt = (typeof(T) == typeof(Int32)) || (typeof(T) == typeof(Int64));
            return true;
        }
    }


    /// <summary>
    /// The SelectionBaseNodeHandler class is designed to handle the nodes that inherit the CoreNodeModels.SelectionBase 
    /// class for the built-in Dynamo nodes.
    ///
    /// Use Cast to wrap a node; it returns null if the node is not a SelectionBase node.
    /// 
    /// You can use Select to trigger the selection.
    /// 
    /// Access what is selected in the Selection property which returns a collection of
    /// objects that are selected by the node.
    /// </summary>
    public class SelectionBaseNodeHandler
    {
        private readonly NodeModel node;

        private SelectionBaseNodeHandler(NodeModel node)
        {
            this.node = node;
        }

        // This function will transform a Dynamo Node to at SelectionBaseNodeHandler in case it is a child 
        // of the CoreNodeModels.SelectionBase otherwise wil return null
        public static SelectionBaseNodeHandler Cast(NodeModel node)
        {
            // The check walks up the base types comparing generic definitions, since the node
            // derives from a closed SelectionBase<,> and would never be equal to the open type.
            return IsSubclassOf(node.GetType(), typeof(SelectionBase<,>)) ? new SelectionBaseNodeHandler(node) : null;
        }

        /// <summary>
        /// A string value of what is currently selected.
        /// </summary>
        public string Text
        {
            get
            {
                var property = "Text";
                // Reflection is used because the property lives on the generic base; this throws
                // if the type has no public "Text" property.
                return node.GetType().GetProperty(property).GetValue(node, null) as string;
            }
        }

        /// <summary>
        /// The IEnumerable of selected items.
        /// </summary>
        public IEnumerable<object> Selection
        {
            get
            {
                var property = "Selection";
                return (node.GetType().GetProperty(property).GetValue(node, null) as IEnumerable).Cast<object>();
            }
        }

        /// <summary>
        /// Trigger selection on the node
        /// </summary>
        // Since we loop all the results we want to keep this method "external facing" even if it is not used
        public void Select(object parameters)
        {
            // The lookup asks for the one-object overload of "Select"; if none exists, method is
            // null and Invoke throws.
            var method = node.GetType().GetMethod("Select", new[] { typeof(object) });
            method.Invoke(node, new[] { parameters });
        }

        /// <summary>
        /// Helper function to check if one type is subclass of another i.e. typeof(int) is subclass of typeof(Comparable)
        /// </summary>
        /// <param name="toCheck"> Type it will check if it is a subclass of generic parameter</param>
        /// <param name="generic"> Type it will check if it is superclass of toCheck</param>
        /// <returns> true it toCheck is subclass of generic and false otherwise </returns>
        private static bool IsSubclassOf(Type toCheck, Type generic)
        {
            while (toCheck != null && toCheck != typeof(object))
            {
                // Generic types are reduced to their definition so that a closed type such as
                // Foo<int,string> matches the open Foo<,>.
                var cur = toCheck.IsGenericType ? toCheck.GetGenericTypeDefinition() : toCheck;
                if (generic == cur)
                {
                    return true;
                }
                toCheck = toCheck.BaseType;
            }
            return false;
        }
    }
}
