/*
 * Collects the status reports sent during extraction and writes them into bubble JSON files
 * through DocumentStructureWriter. Receive passes each StatusReportMsg to every Process method,
 * and each one acts only on its own message name. The state is kept in four lists: document
 * properties, resource nodes keyed by BubbleURN, view information and error messages. Resource and
 * view reports write a sub-bubble in their own folder and report that folder as ready. The
 * initial-bubble report writes the skeleton bubble, and SaveBubble rewrites it from everything
 * gathered so far. Every write runs under one static lock and is preceded by a merge of messages
 * by code.
 */
using Autodesk.ExtractorUtility;
using Autodesk.ExtractorUtility.Log;
using Autodesk.ExtractorUtility.Progress;
using ExtractorToolkitInterop;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Autodesk.RevitExtractor
{
    public class DocumentStructureTask : IMessageReceiver
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DocumentStructureTask));

        /// <summary>
        /// Holds 3D and 2D view entries together; ProcessViewInfoMsg matches them by UniqueId and
        /// ProcessThumbnailInfoMsg by Id.
        /// </summary>
        private readonly List<GeometryNodeInformation> _viewsInformation;

        /// <summary>
        /// Collected error messages, collapsed to one entry per code by mergeMessages before each
        /// skeleton save.
        /// </summary>
        private readonly List<GeometryNodeMessage> _messages;

        /// <summary>
        /// Resource nodes written into the skeleton bubble; CacheResource keeps one entry per
        /// BubbleURN, but the database and model-data entries added in ProcessInitialBubbleInfoMsg
        /// bypass that check.
        /// </summary>
        private readonly List<ResourceNodeInfomation> _docResInfoList;

        /// <summary>
        /// Same value as _outputPath; passed to the writer as the staging root for every section
        /// and resource.
        /// </summary>
        private readonly string _stagingFoldersRootRoot;

        /// <summary>
        /// Document properties in arrival order; repeated keys are kept as separate entries.
        /// </summary>
        private readonly IList<KeyValuePair<string, string>> _docInfoList;

        private readonly string _rvtPath;

        private readonly string _outputPath;
        private readonly ErrorMessageManager _errMsgMgr;

        public string SkeletonBubblePath { get; }

        public DocumentStructureTask(string rvtPath, string outputPath, ErrorMessageManager errMgr)
        {
            _rvtPath = rvtPath;
            _outputPath = outputPath;
            // The skeleton bubble lives in an "output" subfolder, so it is created up front; for
            // outputPath "C:\work" the bubble path is "C:\work\output\bubble.json".
            string outputFolderPath = Path.Combine(outputPath, "output");
            if (!Directory.Exists(outputFolderPath))
            {
                Directory.CreateDirectory(outputFolderPath);
            }
            this.SkeletonBubblePath = Path.Combine(outputFolderPath, "bubble.json");
            _stagingFoldersRootRoot = outputPath;
            _docInfoList = new List<KeyValuePair<string, string>>();
            _viewsInformation = new List<GeometryNodeInformation>();
            _messages = new List<GeometryNodeMessage>();
            _docResInfoList = new List<ResourceNodeInfomation>();
            _errMsgMgr = errMgr;
        }


        /// <summary>
        /// Replaces the first entry with the same BubbleURN in place, which keeps its original
        /// position, and appends when none matches.
        /// </summary>
        private void CacheResource(ResourceNodeInfomation resourceNode)
        {
            bool isReplacing = false;
            for (int i = 0; i < this._docResInfoList.Count; i++)
            {
                if (this._docResInfoList[i].BubbleURN == resourceNode.BubbleURN)
                {
                    this._docResInfoList[i] = resourceNode;
                    isReplacing = true;
                    break;
                }
            }
            if (!isReplacing)
            {
                this._docResInfoList.Add(resourceNode);
            }
        }
        #region IMessageReceiver 成员

        /// <summary>
        /// Messages that are not StatusReportMsg are ignored; each handler tests a distinct message
        /// name, so at most one of them acts on a given message.
        /// </summary>
        public void Receive(Message msg)
        {
            StatusReportMsg statusReportMsgAsMessage = msg as StatusReportMsg;
            if (statusReportMsgAsMessage == null) return;
            ProcessDocInfoMsg(statusReportMsgAsMessage);
            ProcessDocResInfoMsg(statusReportMsgAsMessage);
            ProcessDocResInfoGroupMsg(statusReportMsgAsMessage);
            ProcessInitialBubbleInfoMsg(statusReportMsgAsMessage);
            ProcessViewInfoMsg(statusReportMsgAsMessage);
            ProcessErrorInfoMsg(statusReportMsgAsMessage);
            ProcessThumbnailInfoMsg(statusReportMsgAsMessage);
        }


        private void ProcessDocInfoMsg(StatusReportMsg msg)
        {
            string msgType;
            msgType = msg.Message;
            // Every property in the message is appended without a duplicate check, so a repeated
            // report adds its keys twice.
            if (msgType == "DSM_DocumentInformation")
            {
                foreach (string key in msg.FileProps.Keys)
                {
                    _docInfoList.Add(new KeyValuePair<string, string>(key, msg.FileProps[key]));
                }
            }
        }

        private void ProcessDocResInfoMsg(StatusReportMsg msg)
        {
            string resParamStr;
            // A resource report without a "value" entry is ignored.
            if (msg.Message == "DSM_DocumentResource" && msg.FileProps.TryGetValue("value", out resParamStr))
            {
                ResourceNodeInfomation resInfo = ResourceNodeInfomation.JSONParse(resParamStr);
                CacheResource(resInfo);

                // The sub-bubble goes next to the resource, in the directory of its BubbleURN, and
                // SaveSubBubble throws ArgumentException when that directory is null.
                if (resInfo.NeedSubBubbleJson)
                {
                    SaveSubBubble(resInfo);
                    //Notify the parent folder ready;
                    string fileName = System.IO.Path.GetDirectoryName(resInfo.BubbleURN);
                    NotifyFolderReady(fileName);
                }
            }
        }

        private void ProcessDocResInfoGroupMsg(StatusReportMsg msg)
        {
            string viewParamStr;
            if (msg.Message == "DSM_DocumentResource_GROUP" && msg.FileProps.TryGetValue("value", out viewParamStr))
            {
                ResourceNodeInformationGroup docResourceInfoGroup = JsonSerializer.Parse<ResourceNodeInformationGroup>(viewParamStr);

                // A group that fails to parse is logged and dropped, and nothing is cached or
                // written for it.
                if (docResourceInfoGroup == null)
                {
                    log.Error("Cannot convert ResourceNodeInformationGroup");
                    return;
                }

                // Each node is cached on its own so that later skeleton saves list it even though
                // the group has its own sub-bubble.
                foreach (var node in docResourceInfoGroup.InfoList)
                {
                    CacheResource(node);
                }

                SaveSubBubble(docResourceInfoGroup);
                //Notify the parent folder ready;
                NotifyFolderReady(docResourceInfoGroup.DirectoryPath);
            }
        }

        private void ProcessInitialBubbleInfoMsg(StatusReportMsg msg)
        {
            if (msg.Message != "DSM_InitialBubbleInformation") return;
            string vps3DStr;
            // The initial view lists are appended without a UniqueId check; later
            // DSM_ViewInformation reports replace these entries.
            if (msg.FileProps.TryGetValue("view3ds", out vps3DStr))
            {
                foreach (var v in JsonSerializer.Parse<IList<View3DInformation>>(vps3DStr))
                {
                    _viewsInformation.Add(v);
                }
            }
            string vps2DStr;
            if (msg.FileProps.TryGetValue("view2ds", out vps2DStr))
            {
                foreach (var v in JsonSerializer.Parse<IList<View2DInformation>>(vps2DStr))
                {
                    _viewsInformation.Add(v);
                }
            }

            string dbPath;
            if (msg.FileProps.TryGetValue("databasePath", out dbPath))
            {
                // Registered as still in progress, with the file name without extension as its
                // name, e.g. "C:\db\model.sdb" gives "model".
                ResourceNodeInfomation dbResSource = new ResourceNodeInfomation(Path.GetFileNameWithoutExtension(dbPath),
                    dbPath, "Autodesk.CloudPlatform.PropertyDatabase", "application/autodesk-db", true);
                dbResSource.Status = "inprogress";
                _docResInfoList.Add(dbResSource);
            }

            string extDbPath;
            if (msg.FileProps.TryGetValue("extendedDatabasePath", out extDbPath))
            {
                ResourceNodeInfomation extDbResSource = new ResourceNodeInfomation(Path.GetFileNameWithoutExtension(extDbPath),
                    extDbPath, "Autodesk.CloudPlatform.ExtendedPropertyDatabase", "application/autodesk-db", true);
                extDbResSource.Status = "inprogress";
                _docResInfoList.Add(extDbResSource);
            }

            string gardeniaModelPath;
            if (msg.FileProps.TryGetValue("gardeniaModelDataPath", out gardeniaModelPath))
            {
                var data = new ResourceNodeInfomation(Path.GetFileNameWithoutExtension(gardeniaModelPath),
                    gardeniaModelPath, "Autodesk.GARDENIA.ModelData", "application/json", true)
                { Status = "inprogress" };
                _docResInfoList.Add(data);
            }
            // With no thumbnail path, null is passed and SaveInitialBubble skips the model
            // thumbnail.
            string modelThumbnailPath;
            if (msg.FileProps.TryGetValue("modelThumbnailPath", out modelThumbnailPath))
            {
                CreateInitialBubbleJson(modelThumbnailPath);
            }
            else
            {
                CreateInitialBubbleJson(null);
            }

        }

        private void ProcessViewInfoMsg(StatusReportMsg msg)
        {
            string viewParamStr;
            if (msg.Message == "DSM_ViewInformation" && msg.FileProps.TryGetValue("value", out viewParamStr))
            {
                GeometryNodeInformation viewInfo = GeometryNodeInformation.JSONParse(viewParamStr);
                bool replacing = false;
                // A matching UniqueId replaces the old entry in place, otherwise the view is
                // appended.
                for (int i = 0; i < _viewsInformation.Count; i++)
                {
                    if (_viewsInformation[i].UniqueId == viewInfo.UniqueId)
                    {
                        // Carries the earlier BubbleNodeId over to the replacement, so the node id
                        // written before is kept in later saves.
                        viewInfo.BubbleNodeId = _viewsInformation[i].BubbleNodeId;
                        _viewsInformation[i] = viewInfo;
                        replacing = true;
                        break;
                    }
                }
                if (!replacing)
                {
                    _viewsInformation.Add(viewInfo);
                }
                // Writes bubble.json in the directory of the view's FilePath; throws
                // ArgumentException if FilePath has no directory.
                SaveSubBubble(viewInfo);
                //Notify the parent folder ready;
                string fileName = Path.GetDirectoryName(viewInfo.FilePath);
                NotifyFolderReady(fileName);
            }
        }

        private void ProcessErrorInfoMsg(StatusReportMsg msg)
        {
            string msgInfoStr;
            if (msg.Message == "DSM_ErrorMessage" && msg.FileProps.TryGetValue("value", out msgInfoStr))
            {
                // AddMessage logs and drops a null result.
                GeometryNodeMessage msgInfo = GeometryNodeMessage.JSONParse(msgInfoStr);
                AddMessage(msgInfo);
            }
        }

        private void ProcessThumbnailInfoMsg(StatusReportMsg msg)
        {
            string viewIdStr;
            if (msg.Message == "DSM_ThumbnailInformation" && msg.FileProps.TryGetValue("id", out viewIdStr))
            {
                // long.Parse throws on a non-numeric id; every view with that Id gets the
                // thumbnail, and no match or a missing "thumbnailFile" changes nothing.
                long viewId = long.Parse(viewIdStr);
                foreach (var viewInfo in _viewsInformation)
                {
                    string viewThumbnail;
                    if (viewInfo.Id == viewId && msg.FileProps.TryGetValue("thumbnailFile", out viewThumbnail))
                    {
                        viewInfo.ThumbnailFile = viewThumbnail;
                    }
                }
            }
        }

        private void NotifyFolderReady(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                return;
            }
            // SubFoldersReady is set, so the report covers the folder's subfolders as well.
            FolderReadyMessage folderReady = new FolderReadyMessage()
            {
                Path = path,
                SubFoldersReady = true
            };
            ProgressReporter.ReportMessage(folderReady);
        }

        /// <summary>
        /// The skeleton is written first and only then is every known view set to OutOfMemory, so
        /// the initial bubble keeps the earlier statuses. A later SaveBubble writes OutOfMemory for
        /// any view that no DSM_ViewInformation report has replaced since.
        /// </summary>
        public void CreateInitialBubbleJson(string modelThumbnailPath)
        {
            SaveInitialBubble(modelThumbnailPath);
            foreach (var viewInfo in _viewsInformation)
            {
                viewInfo.Status = GeometryNodeStatus.OutOfMemory;
            }
        }
        #endregion

        public void SaveInitialBubble(string modelThumbnailPath)
        {
            mergeMessages();
            // Gathers files to report as ready once the writer has finished.
            var files = new FileReadyMessage();

            // The lock is static, so all Save methods of all instances write bubbles one at a
            // time.
            lock (lockOnBubbleWritting)
            {
                using (DocumentStructureWriter writer = new DocumentStructureWriter(_rvtPath, _outputPath, this.SkeletonBubblePath, _errMsgMgr))
                {
                    var className = "Document Information";
                    foreach (var info in _docInfoList)
                    {
                        if (!string.IsNullOrEmpty(info.Key))
                        {
                            writer.addFileProperty(info.Key, info.Value, className);
                        }
                    }

                    string designDescriptionUrn = string.Empty;
                    foreach (var item in _docResInfoList)
                    {
                        // The DesignDescription resource is marked success and its URN kept; with
                        // several, the last one wins, and with none the empty string fails
                        // File.Exists below.
                        if (item.Role == "Autodesk.CloudPlatform.DesignDescription")
                        {
                            designDescriptionUrn = item.BubbleURN;
                            item.Status = "success";
                        }
                        // Every resource is written, including the in-progress database and
                        // model-data entries.
                        writer.addFileResource(item, _stagingFoldersRootRoot);
                    }

                    writer.addGeneralMessages(_messages);

                    // The design description is reported only if its file exists on disk.
                    if (File.Exists(designDescriptionUrn))
                    {
                        files.Files.Add(designDescriptionUrn);
                    }


                    //Generate thumbnail for the model view
                    if (modelThumbnailPath != null)
                    {
                        var thumbnails = writer.addModelThumbnail(modelThumbnailPath, _stagingFoldersRootRoot);
                        foreach (var th in thumbnails)
                        {
                            files.Files.Add(th);
                        }
                    }
                    // Both type checks run independently, unlike the else-if in SaveBubble.
                    foreach (var viewInfo in _viewsInformation)
                    {
                        if (viewInfo is View3DInformation)
                        {
                            writer.add3dSection((View3DInformation)viewInfo, _stagingFoldersRootRoot);
                        }
                        if (viewInfo is View2DInformation)
                        {
                            writer.add2dSection((View2DInformation)viewInfo, _stagingFoldersRootRoot);
                        }

                    }
                    writer.Close();
                }
            }
            // The ready-files report is sent only when non-empty, while the initial-bubble-ready
            // report is always sent after the writer closes and the lock is released.
            if (files.Files.Count > 0)
            {
                TranslationWorkerLogger.WriteLog(files);
            }

            TranslationWorkerLogger.WriteLog(new InitialBubbleReadyMessage()
            {
                path = this.SkeletonBubblePath
            });

        }

        /// <summary>
        /// Rewrites the skeleton bubble from the full gathered state, without a model thumbnail;
        /// isSuccess false marks the root status as failed.
        /// </summary>
        public void SaveBubble(bool isSuccess)
        {
            mergeMessages();
            lock (lockOnBubbleWritting)
            {
                using (DocumentStructureWriter writer = new DocumentStructureWriter(_rvtPath, _outputPath, this.SkeletonBubblePath, _errMsgMgr))
                {
                    var className = "Document Information";
                    foreach (var currentKVPair in _docInfoList)
                    {
                        if (!string.IsNullOrEmpty(currentKVPair.Key))
                        {
                            writer.addFileProperty(currentKVPair.Key, currentKVPair.Value, className);
                        }
                    }
                    foreach (var item in _docResInfoList)
                    {
                        writer.addFileResource(item, _stagingFoldersRootRoot);
                    }
                    writer.addGeneralMessages(_messages);
                    foreach (var viewInfo in _viewsInformation)
                    {
                        // 2D is checked first, so a view of both types would be written only as a
                        // 2D section.
                        if ((viewInfo as View2DInformation) != null)
                        {
                            writer.add2dSection((View2DInformation)viewInfo, _stagingFoldersRootRoot);
                        }
                        else if ((viewInfo as View3DInformation) != null)
                        {
                            writer.add3dSection((View3DInformation)viewInfo, _stagingFoldersRootRoot);
                        }
                    }
                    if (!isSuccess)
                    {
                        writer.setRootStatus(false);
                    }
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Writes a bubble holding only this view; for FilePath "out\v1\view.dat" the file is
        /// "out\v1\bubble.json". Path.GetDirectoryName returns null for a root or null path, hence
        /// the exception.
        /// </summary>
        public void SaveSubBubble(GeometryNodeInformation vi)
        {
            string fileFolder = Path.GetDirectoryName(vi.FilePath);
            if (fileFolder is null)
            {
                throw new ArgumentException("The FilePath of the GeometryNodeInformation must not be root or null.", nameof(vi));
            }
            string subBubblePath = Path.Combine(fileFolder, "bubble.json");

            lock (lockOnBubbleWritting)
            {
                using (DocumentStructureWriter writer = new DocumentStructureWriter(_rvtPath, _outputPath, subBubblePath, _errMsgMgr))
                {
                    var vps2DInfo = vi as View2DInformation;
                    if (vps2DInfo != null)
                    {
                        writer.add2dSection(vps2DInfo, _stagingFoldersRootRoot);
                    }
                    var vps3DInfo = vi as View3DInformation;
                    if (vps3DInfo != null)
                    {
                        writer.add3dSection(vps3DInfo, _stagingFoldersRootRoot);
                    }
                    writer.Close();
                }
            }
        }

        public void SaveSubBubble(ResourceNodeInformationGroup resourceNodeInfoGroup)
        {
            // DirectoryPath is used as given, with no null check, unlike the other overloads.
            string subBubblePath = Path.Combine(resourceNodeInfoGroup.DirectoryPath, "bubble.json");

            lock (lockOnBubbleWritting)
            {
                using (DocumentStructureWriter writer = new DocumentStructureWriter(_rvtPath, _outputPath, subBubblePath, _errMsgMgr))
                {
                    writer.addFileResourceGroup(resourceNodeInfoGroup, _stagingFoldersRootRoot);
                    writer.Close();
                }
            }
        }

        public void SaveSubBubble(ResourceNodeInfomation ri)
        {
            // The sub-bubble folder is the directory of the BubbleURN, so that URN must contain a
            // folder part.
            string fileFolder = Path.GetDirectoryName(ri.BubbleURN);
            if (fileFolder is null)
            {
                throw new ArgumentException("The BubbleURN of the ResourceNodeInfomation must not be root or null.", nameof(ri));
            }
            string subBubblePath = Path.Combine(fileFolder, "bubble.json");

            lock (lockOnBubbleWritting)
            {
                using (DocumentStructureWriter writer = new DocumentStructureWriter(_rvtPath, _outputPath, subBubblePath, _errMsgMgr))
                {
                    writer.addFileResource(ri, _stagingFoldersRootRoot);
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Add one new message during parsing
        /// </summary>
        /// <param name="msg">the message to add</param>
        public void AddMessage(GeometryNodeMessage msg)
        {
            if (msg != null)
            {
                _messages.Add(msg);
            }
            else
            {
                log.Debug("error to get a null msg.");
            }
        }

        private static readonly object lockOnBubbleWritting = new object();

        /// <summary>
        /// Collapses messages to one per Code, keeping the first of each group in order of first
        /// appearance.
        /// </summary>
        private void mergeMessages()
        {
            // ToList materializes the groups before the Clear below; a lazy GroupBy would
            // otherwise read the already emptied list.
            var resultMsgs = _messages.GroupBy(m => m.Code).Select(g => g).ToList();
            _messages.Clear();

            foreach (var g in resultMsgs)
            {
                var item = g.First();
                // For missing-file codes the first message's first parameter becomes the sorted,
                // comma-joined first parameters of the whole group, e.g. "b.rvt", "a.rvt" become
                // "a.rvt, b.rvt". This step reads Parameters[0] of each message, so every message
                // of these codes needs at least one parameter.
                if (g.Key == ErrorCodes.FileNotFoundException || g.Key == ErrorCodes.ExternalFileNotFound)
                {
                    var filedMissingList = g.OrderBy(msg => msg.Parameters[0]).Select(msg => msg.Parameters[0]);
                    item.Parameters[0] = string.Join(", ", filedMissingList);
                }
                _messages.Add(item);
            }
        }
    }



}
