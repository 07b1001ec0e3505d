/*
 * Hosts the Dynamo Player for Revit inside this add-in so rule scripts can be queued from code.
 * Init starts it by running OnStartup with Dynamo's UIControlledApplication. OnStartup runs the
 * base startup, initialises the player server for the stored UIApplication and starts the Dynamo
 * model. RunScript then builds a player item descriptor for a script file and hands it to the
 * server's host client, so Init has to succeed before queued items reach a client.
 */
using System;
using System.IO;
using System.Reflection;
using Autodesk.Revit.UI;
using DynamoPlayer;
using DynamoPlayerForRevit;
using Newtonsoft.Json;
using Dynamo.Applications;
using Dynamo.Graph.Workspaces;
using Dynamo.Graph.Nodes;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.LightboxUI
{
    internal class DynamoScriptPlayerApplication: RevitPlayerApplication
    {
        UIApplication _revitUIApp;
        DynamoScriptPlayerSettings _sttings;

        private readonly PlayerAppProcess _appProcess = new PlayerAppProcess();
        public DynamoScriptPlayerApplication(UIApplication uiApp, DynamoScriptPlayerSettings settings)
        {
            _revitUIApp = uiApp;
            _sttings = settings;
        }

        public void Init()
        {
            OnStartup(DynamoRevitApp.UIControlledApplication);
        }

        public override Result OnStartup(UIControlledApplication uiApp)
        {
            Result rr = Result.Succeeded;
            rr = base.OnStartup(uiApp);
            if (rr == Result.Succeeded)
            {
                // If the player server cannot be initialised, startup reports Failed and the
                // Dynamo model is not started.
                if (InitServer(_revitUIApp, PlayerServer.Owner.Other))
                {
                    StartDynamoModelFirstTime(_revitUIApp);
                }
                else
                {
                    return Result.Failed;
                }
            }

            return rr;
        }

        public override Result OnShutdown(UIControlledApplication uiApp)
        {
            // Shutdown does nothing beyond reporting success.
            return Result.Succeeded;
        }

        protected override PlayerAppProcess GetPlayerAppProcess()
        {
            return _appProcess;
        }

        /// <summary>
        /// Left empty, so no playlist UI is started for a document or command.
        /// </summary>
        protected override void StartPlayListApp(string docName, RevitCommandId commandId)
        {
        }

        public void RunScript(string scriptName, DynamoScriptInput input)
        {
            PlayerItemDescriptor pid = PrepareScriptItemDesc(scriptName, input);
            AddItemToExecute(pid);
        }

        private PlayerItemDescriptor PrepareScriptItemDesc(string scriptName, DynamoScriptInput input)
        {
            PlayerItemDescriptor pid = new PlayerItemDescriptor();
            // The script path is the folder of this assembly, then the settings Path ("Scripts" by
            // default), then scriptName.
            pid.Path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),  _sttings.Path, scriptName);
            // Contents are left empty, each run gets a fresh id, and the item starts in the
            // Waiting state.
            pid.FileContents = string.Empty;
            pid.Id = System.Guid.NewGuid().ToString();
            pid.Status = PlayerItemDescriptor.ProcessingStatus.Waiting;
            PlayerItemNode ni = new PlayerItemNode();

            //we need to check if the dynamo script player has an input node to be set with our data...otherwise we construct a node in the player from scratch...
            HomeWorkspaceModel wscp = DynamoRevit.RevitDynamoModel.CurrentWorkspace as HomeWorkspaceModel;
            // Looks in the current Dynamo workspace for an input node named LightboxInput,
            // ignoring case; if the workspace is not a HomeWorkspaceModel, wscp is null and no
            // node is found.
            var inputNode = wscp?.Nodes.FirstOrDefault((NodeModel node) => node.IsInputNode && string.Compare(node.Name, "LightboxInput", true) == 0);

            if (inputNode != null)
            {
                ni.Id = inputNode.GUID.ToString();
                ni.NickName = inputNode.Name;
                ni.Name = "Value";
                ni.Value = input.Value;
                ni.Type = "edit";
                ni.ActionNeeded = false;
            }
            else
            {
                // Without such a node, the node id and name come from the rule input, which
                // DynamoRulesExecutor fills from the rule context's assembly and class name.
                ni.Id = input.Uid;
                ni.NickName = input.Name;
                ni.Name = "Value";
                ni.Value = input.Value;
                ni.Type = "edit";
                ni.ActionNeeded = false;
            }

            List<PlayerItemNode> ni_list = new List<PlayerItemNode>() { ni };
            // Node details are passed as a JSON array, here holding the single node.
            pid.NodeDetails = JsonConvert.SerializeObject(ni_list);
            return pid;
        }

        private void AddItemToExecute(PlayerItemDescriptor itemDesc)
        {
            // Nothing is queued if the player server or its host client is null.
            _playerServer?.HostClient?.AddPlayerItem(itemDesc);
        }
    }
}
