/*
 * Submits views of the active Revit document for cloud rendering and tracks the resulting jobs
 * until they end. Execute runs on Revit's thread: it ensures login, requires a saved or cloud
 * model, and lets the user pick 3D views. It exports them to a temporary SPD file while a progress
 * dialog runs on its own thread, then hands the file to _Render. _Render's background thread
 * uploads it, submits the job JSON and appends the returned jobs to JobList. A one-second
 * DispatcherTimer polls job status on further threads and shows a summary balloon when polling
 * ends.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using Autodesk.Revit.DB.Events;
using System.Threading;
using Autodesk.Revit;
using Autodesk.RaaS.API;
using Autodesk.Private.InfoCenter;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows.Threading;
using System.Linq;
using Microsoft.Win32;
#endregion

namespace Autodesk.RaaS.RevitAddin
{
    public class RenderCommand
    {
        /// <summary>
        /// True while the polling timer is running; Execute starts the timer only when this is
        /// false, and timer_Tick clears it once polling finishes so the next submission restarts
        /// it.
        /// </summary>
        static bool HookedAppEvent = false;
        /// <summary>
        /// Submitted jobs still being tracked, in submission order; submit threads append and the
        /// poll thread removes from the front, both while holding locker.
        /// </summary>
        static List<JobIdNamePair> JobList = new List<JobIdNamePair>();
        static DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Guards JobList and the job JSON edits in submit threads, and the lazy creation of the
        /// shared progress dialog.
        /// </summary>
        static readonly object locker = new object();
        /// <summary>
        /// Guards the removal from ThreadsPool done in each submit thread's finally block.
        /// </summary>
        public static readonly object poollocker = new object();
        /// <summary>
        /// Set by a submit thread after a successful submission; timer_Tick shows the rendering
        /// balloon on its own thread and clears it.
        /// </summary>
        static bool ShowNotification = false;
        /// <summary>
        /// Set by a submit thread that ended in an exception; timer_Tick combines it with
        /// ThreadRegister and JobList to end the progress display when nothing is left to track.
        /// </summary>
        static bool CaughtException = false;
        /// <summary>
        /// Submit threads that have not finished yet; EApplication reads its count when Revit
        /// closes.
        /// </summary>
        public static List<Thread> ThreadsPool = new List<Thread>();

        /// <summary>
        /// Number of submit threads currently running, changed only with Interlocked.
        /// </summary>
        static int ThreadRegister = 0;
        /// <summary>
        /// Set when the poll thread empties JobList or fails; tells timer_Tick to stop the timer
        /// and report.
        /// </summary>
        static bool FinishedQuery = false;
        /// <summary>
        /// Jobs reported FINISHED and ERROR since the last report; both are reset after the summary
        /// balloon.
        /// </summary>
        static int CountSuccessRendering = 0;
        static int CountFailRendering = 0;
        static string ProjectName;
        /// <summary>
        /// Once true, later reports show completed renderings instead of hiding the progress
        /// display.
        /// </summary>
        static bool SuccessAtLeastOnce = false;

        /// <summary>
        /// Names of the most recently finished and most recently failed job, used in the balloon
        /// text.
        /// </summary>
        static string SuccessViewName;
        static string FailedViewName;
        /// <summary>
        /// Tick count of the last status query; starting at 0 makes the first tick with pending
        /// jobs query at once.
        /// </summary>
        static long LastQueryTickets = 0;

        /// <summary>
        /// Starts true each session so the first render checks for the stamp file; once false, no
        /// further check is made in this session.
        /// </summary>
        private static bool FirstExperience = true;

        private static UploadingProgressDlg _uploadingProgressDialog = null;
        /// <summary>
        /// Created on first use and then reused by every command and by EApplication's closing
        /// handler.
        /// </summary>
        public static UploadingProgressDlg UploadingProgressDialog 
        {
            get
            {
                if(_uploadingProgressDialog != null )
                {
                    return _uploadingProgressDialog;
                }
                lock(RenderCommand.locker)
                {
                    _uploadingProgressDialog = new UploadingProgressDlg(1);
                    return _uploadingProgressDialog;
                }
            }
        }

        /// <summary>
        /// Returns Cancelled for every early exit: login refused, unsaved model, no views, an
        /// unknown selection, an export error, or declined missing textures. It returns Succeeded
        /// as soon as the upload thread has started; the rendering itself completes later.
        /// </summary>
        public Result Execute(UIApplication application)
        {
            AdWebServicesBase asb = AdWebServicesBase.GetInstance();
            AdWebServicesBaseUI asbui = AdWebServicesBaseUI.GetInstance();

            try
            {
                // Any exception from the login checks or the prompt is treated as a cancel.
                if (!asb.IsLoggedIn() || asb.IsLoginExpired())
                {
                    if (!asbui.Login())
                    {
                        return Result.Cancelled;
                    }
                }
                if(!asb.IsLoggedIn() || asb.IsLoginExpired())
                {
                    return Result.Cancelled;
                }
            }
            catch (System.Exception)
            {
                return Result.Cancelled;
            }
            Autodesk.Revit.ApplicationServices.Application app = application.Application;

            _CheckFirstExperience(app.VersionNumber);

            string revitFilePath = application.ActiveUIDocument.Document.PathName;

            // A local model that was never saved has no file on disk, so the user is asked to
            // save; cloud models skip the file check.
            if (!application.ActiveUIDocument.Document.IsModelInCloud && !System.IO.File.Exists(revitFilePath))
            {
                MSG.ShowSaveProjectMsg();
                return Result.Cancelled;
            }
            application.Application.WriteJournalComment("Raas: Begin getting view film sizes.", true);
            Autodesk.Revit.DB.SPD.SPDExporter.Initialize(application.ActiveUIDocument.Document , app.VersionNumber);
            RevitAPIHelper rah = new RevitAPIHelper(application);
            // Keyed by view name, so the names chosen in the dialog can be mapped back to element
            // ids below.
            IDictionary<string, ViewNameID> viewsdict = rah.GetAll3DViews();
            if (viewsdict.Count == 0)
            {
                MSG.ShowErrorMessage( Autodesk.RaaS.RevitAddin.Properties.Resources.STR_ERROR_NOVIEW );
                return Result.Cancelled;
            }
            RenderSetting rs = new RenderSetting();
            rs.ViewsList = viewsdict.Values.ToList<ViewNameID>();

            string projectFileName = System.IO.Path.GetFileName(revitFilePath);
            string projectName = projectFileName;
            string username = asb.GetLoginUserName();
            string revitversion = application.Application.VersionName;
            string jobJson = null;
            string[] viewnames = null;
            bool notifyUserByMail = false;
            // The dialog edits the RenderSetting through ref and returns the job description as
            // JSON; only the selected view names are pulled out of it here.
            using (OnlineRenderDialogFly dlg = new OnlineRenderDialogFly(ref rs, rah.ActiveRevit3DView, username, projectName, revitversion))
            {
                application.Application.WriteJournalComment("Raas: Finish preparing views, and start to display render dialog.", true);
                if (DialogResult.OK != dlg.ShowDialog())
                {
                    return Result.Cancelled;
                }
                application.Application.WriteJournalComment("Raas: Finish displaying render dialog, and start to do view exporting.", true);
                jobJson = dlg.JobJson;
                notifyUserByMail = dlg.NotifyUserByMail;
                viewnames = RetrievedJsonModifier.GetSelectedViewNamesFromJsonString(jobJson);
            }

            List<ElementId> ids = new List<ElementId>();
            // Every selected name must still be one of the collected views; one unknown name
            // cancels the whole command.
            for(int i= 0; i  < viewnames.Length; ++ i)
            {
                if (!viewsdict.ContainsKey(viewnames[i]))
                {
                    MSG.ShowErrorMessage(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_ERROR_SELECTED_VIEWNAME);
                    return Result.Cancelled;
                }
                ids.Add(viewsdict[viewnames[i]].ViewId);
            }
            string tempPath = System.IO.Path.GetTempPath();
            // Appending the current tick count gives each run a fresh file name in the temp
            // folder.
            tempPath += string.Format("Revit2SPD{0}.spd", DateTime.Now.Ticks);
            List<string> texturePaths = new List<string>();

            //Export image and model here
            UploadingProgressDlg uploadDlg = new UploadingProgressDlg(0);
            // Application.Run gives the progress dialog its own message loop on this thread, so it
            // keeps repainting while the export below blocks Revit's thread.
            Thread thrd = new Thread(new ThreadStart(() =>
            {
                System.Windows.Forms.Application.Run(uploadDlg);
                return;
            }));
            thrd.Start();

            // In DE, when user is opening a Revit model or exporting a Revit model, a dialogue box won't appear on time as this interval time
            System.Threading.Thread.Sleep(100);

            rs.getOrCheckImagesizeForSelection(ref ids);
            int ret = 0;
            try
            {
                string messageFromSPDApi = string.Empty;
                // A return of 0 means success; any other code is shown to the user in the error
                // message below.
                ret = (int)Autodesk.Revit.DB.SPD.SPDExporter.Export3dViews(tempPath, ids, ref texturePaths ,ref messageFromSPDApi );
                application.Application.WriteJournalComment("Raas: Finish exporting the views which needs to be rendered.", true);

                // The export succeeded but reported a message; it is shown as a missing-texture
                // prompt, and Cancel abandons the render.
                if(ret==0 && !string.IsNullOrEmpty(messageFromSPDApi))
                {
                    string strMsg = Autodesk.RaaS.RevitAddin.Properties.Resources.STR_MISSTEXTUREDLG_Prompt + Environment.NewLine + Environment.NewLine + messageFromSPDApi;
                    DialogResult dlgRet2 = MessageBox.Show(uploadDlg, strMsg, Autodesk.RaaS.RevitAddin.Properties.Resources.STR_MISSTEXTUREDLG_TITLE, MessageBoxButtons.OKCancel);
                    if ( dlgRet2 == DialogResult.Cancel)
                    {
                        uploadDlg.Close();
                        return Result.Cancelled;
                    }
                }
                
            }
            catch (System.Exception)
            {
                // An exception from the export joins the same error path as a non-zero code, with
                // -1 as the code shown.
                ret = -1;
            }
            // The export must both return 0 and leave the SPD file on disk before anything is
            // uploaded.
            if (ret != 0 || !File.Exists(tempPath))
            {
                uploadDlg.Close();
                NativeMSG.ShowErrorMsg( Autodesk.RaaS.RevitAddin.Properties.Resources.STR_ERROR_TRANSLATE, ret.ToString());
                ret = 0;
                return Result.Cancelled;
            }
            uploadDlg.Close();
            RevitRibbonUIUtils.startRenderInProgressAnimation();
            // The ribbon switches to upload mode before the background submission starts.
            RevitRibbonUIUtils.updateProgress2Uploading( true );//before upload to server, notify view to "uploading mode"
            RevitRibbonUIUtils.makeRenderProgressVisible();
            ProjectName = Path.GetFileNameWithoutExtension(revitFilePath);

            // If an earlier submission already shows the dialog, it is brought to the front
            // instead of being shown again.
            if(!RenderCommand.UploadingProgressDialog.Visible)
            {
                RenderCommand.UploadingProgressDialog.Show();// show does not block, ShowDialog() blocks
            }
            else
            {
                RenderCommand.UploadingProgressDialog.Activate();
            }        
            
            // The render resolution held in the RenderSetting is written into the job JSON before
            // it is submitted.
            jobJson = RetrievedJsonModifier.SetRenderResolutionToJsonString(jobJson,viewsdict, rs);
            _Render(username, jobJson, notifyUserByMail, tempPath);
            
            // One timer serves all concurrent submissions; it is started here only when not
            // already running.
            if (!HookedAppEvent)
            {
                timer.Interval = TimeSpan.FromMilliseconds(1000);
                timer.Tick += timer_Tick;
                timer.Start();
                HookedAppEvent = true;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Starts one background thread per submission, and Execute returns without waiting for it.
        /// The thread is added to ThreadsPool before it starts, so its finally block can find its
        /// own entry.
        /// </summary>
        static void _Render(string username, string jobJson, bool notifyUserByMail, string tempPath)
        {
            Thread thread = new Thread(new ThreadStart(() =>
            {

                Interlocked.Increment(ref ThreadRegister);

                String LogName = DateTime.Now.ToString(" yyyy-MM-dd hh-mm-ss-fff");
                try
                {
                    //1 upload the spd file here
                    string uri;
                    // Upload comes first because the job JSON needs the URI it returns.
                    RenderServiceEntry.UploadFile(tempPath, out uri);
                    lock (locker)
                    {
                        // The uploaded file's URI replaces the placeholder; the lock keeps JobList
                        // from being changed while the poll thread walks it.
                        jobJson = jobJson.Replace("$RAASDB_FILEURI", uri);

                    //2 render
                    List<JobIdNamePair> newJobs;
                    RenderServiceEntry.Render(jobJson, out newJobs);
                    JobList.AddRange(newJobs);
                    }
                    // The balloon is shown by timer_Tick, so this thread only raises the flag.
                    ShowNotification = true;//render submitted OK, show balloon in main thread
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // An aborted thread only records the failure and shows nothing.
                    CaughtException = true; //aborted, can't show
                }
                catch (AuthenticationException)
                {
                    // Each failure type below records CaughtException and shows its own message or
                    // dialog directly from this worker thread, since Execute has already returned.
                    CaughtException = true; //authen error, show error message first
                    NativeMSG.ShowErrorMsg( Autodesk.RaaS.RevitAddin.Properties.Resources.STR_ERROR_AUTHEN);
                }
                catch (NetWorkException)
                {
                    CaughtException = true; //net work error, show error dialog
                    using (NetWorkErrorDialog n = new NetWorkErrorDialog())
                    {
                        n.ShowDialog();
                    }
                }
                catch (NitrogenException)//nitrogen account may not be created
                {
                    CaughtException = true; //render service not work, show error dialog
                    using (ServiceNotWorkErrorDialog s = new ServiceNotWorkErrorDialog())
                    {
                        s.ShowDialog();
                    }
                }
                catch (UploadException)//upload error
                {
                    CaughtException = true; //upload error, show error message in current thread
                    NativeMSG.ShowErrorMsg( Autodesk.RaaS.RevitAddin.Properties.Resources.STR_ERROR_FILEUPLOAD);
                }
                catch (QuotaUnavailableException)
                {
                    CaughtException = true; //quota error, show error message in current thread
                    using (RenderErrorDlg r = new RenderErrorDlg())
                    {
                        Autodesk.Revit.AdWebServicesBase asb = Autodesk.Revit.AdWebServicesBase.GetInstance();
                        r.UserName = asb.GetLoginUserName();

                        r.ShowDialog();
                    }
                }
                catch (System.Exception)
                {
                    // When meeting some unknown errors, I have to show these in message boox
                    CaughtException = true; //unknown error, show error message in current thread

                    NativeMSG.ShowErrorMsg(null);
                    
                }
                finally
                {
                    // Runs on success and failure alike, so the running count and the pool shrink
                    // for this thread every time.
                    Interlocked.Decrement(ref ThreadRegister);
                    lock (poollocker)
                    {
                        foreach (var t in ThreadsPool)
                        {
                            if (t.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
                            {
                                // Breaking right after Remove matters, because changing a List<T>
                                // while enumerating it makes the next loop step throw.
                                ThreadsPool.Remove(t);
                                break;
                            }
                        }

                        // The last thread to finish tells the shared progress dialog that all
                        // uploads are done.
                        if (ThreadsPool.Count == 0)
                        {
                            UploadingProgressDialog.CompleteAllThreads();
                        }
                    }
                }
            }));
            ThreadsPool.Add(thread);
            thread.Start();
        }
      
        /// <summary>
        /// Shows the first-use dialog until the user dismisses it with Ignore, which writes the
        /// stamp file so later sessions of the same add-in build skip it. Any other dialog result
        /// keeps FirstExperience true, so the dialog appears again on the next render.
        /// </summary>
        static void _CheckFirstExperience(string versionNumber)
        {
            if (RenderCommand.FirstExperience)
            {
                string stampFile = null;
                RenderCommand.FirstExperience = Config.CheckFirstExperience(out stampFile);
                if (RenderCommand.FirstExperience)
                {
                    using (FirstExperienceDialog win = new FirstExperienceDialog(versionNumber))
                    {
                        if (win.ShowDialog() == DialogResult.Ignore) // last solution
                        {
                            try
                            {
                                // A null stampFile, returned when the folder could not be created,
                                // makes File.Create throw; the catch keeps that from escaping.
                                File.Create(stampFile);
                            }
                            catch (Exception)
                            {
                                RenderCommand.FirstExperience = false;
                            }
                            finally
                            {
                                // After Ignore the flag ends false whether or not the stamp was
                                // written, so this session does not ask again.
                                RenderCommand.FirstExperience = false;
                            }
                        }
                    }
                }
            }
        }
        //---------------------------------------------
        //----------timer event
        void timer_Tick(object sender, EventArgs e)
        {
            // Runs every second on the timer's dispatcher thread. This branch ends the progress
            // display when a submission failed, no submit thread is running and no job is pending.
            if (CaughtException && ThreadRegister == 0 && JobList.Count == 0)
            {
                if (SuccessAtLeastOnce)
                {
                    //set the images...
                    RevitRibbonUIUtils.viewCompleteRenderings();
                }
                else
                {
                    RevitRibbonUIUtils.makeRenderProgressInvisible();
                }
                RevitRibbonUIUtils.stopRenderInProgressAnimation();
            }
            // Jobs are pending: first show the rendering balloon if a submission just succeeded,
            // then poll at most every 20 seconds.
            if (JobList.Count > 0)
            {
                if (ShowNotification)
                {
                    RevitRibbonUIUtils.updateProgress2Uploading( false );//notification message needs "rendering mode" progressbar
                    string name = "\"" + RenderCommand.ProjectName + "\" ";
                    RevitRibbonUIUtils.showBalloon("RenderingID", Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERING_TITLE, string.Format(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERING_MSG, name), Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERING_ACTION, new BalloonFunctionClickedEventHandler(RevitRibbonUIUtils.defaultBalloonFunctionsHandler));
                    ShowNotification = false;
                }
                long tickTime = System.DateTime.Now.Ticks;
                TimeSpan t = new TimeSpan(tickTime - LastQueryTickets);
                // Example: with the last query at 0 s, a tick at 21 s gives 21 > 20 and starts a
                // new query, while a tick at 15 s does nothing.
                if (t.TotalSeconds > 20)
                {
                    LastQueryTickets = tickTime;

                    // Polling runs off the timer's thread so the service calls do not stall Revit.
                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        try
                        {
                            // Holding locker for the whole walk keeps submit threads from
                            // appending while jobs are removed.
                            lock (locker)
                            {
                                // Only the front of the list is examined; jobs that ended are
                                // removed and the loop stops at the first one still running. For
                                // FINISHED, then an unfinished status, then ERROR, only the first
                                // job is removed and counted, and the ERROR job waits for a later
                                // query.
                                while (JobList.Count > 0)
                                {
                                    string id = JobList[0].id;
                                    RenderingStatus rs;
                                    float progress;
                                    RenderServiceEntry.QueryRenderStatus(id, out rs, out progress);
                                    if (rs == RenderingStatus.FINISHED)
                                    {
                                        RenderCommand.SuccessViewName = JobList[0].name;
                                        CountSuccessRendering++;
                                        JobList.RemoveAt(0);
                                    }
                                    else if (rs == RenderingStatus.ERROR)
                                    {
                                        RenderCommand.FailedViewName = JobList[0].name;
                                        CountFailRendering++;
                                        JobList.RemoveAt(0);
                                    }
                                    else if (rs == RenderingStatus.CANCELLED)
                                    {
                                        // Cancelled jobs leave the list without counting as
                                        // success or failure.
                                        JobList.RemoveAt(0);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                if (JobList.Count == 0)
                                {
                                    FinishedQuery = true;
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                            // A failed query ends polling as if all jobs were done, and the report
                            // uses the counts gathered so far.
                            FinishedQuery = true;
                        }
                    }));
                    thread.Name = "queryrenderingthread";
                    thread.Start();
                }
            }
            if (FinishedQuery)
            {
                // Reporting happens on the timer's thread; stopping the timer and clearing
                // HookedAppEvent lets the next Execute restart polling.
                timer.Stop();
                HookedAppEvent = false;
                FinishedQuery = false;
                if (CountSuccessRendering > 0)
                {
                    SuccessAtLeastOnce = true;
                }
                if(SuccessAtLeastOnce)
                {
                    RevitRibbonUIUtils.viewCompleteRenderings();
                }
                else
                {
                    RevitRibbonUIUtils.makeRenderProgressInvisible();
                }
                RevitRibbonUIUtils.stopRenderInProgressAnimation();
                //show now...
                if (CountFailRendering == 0 && CountSuccessRendering > 0)
                {
                    RevitRibbonUIUtils.showBalloon("RenderComplete", Autodesk.RaaS.RevitAddin.Properties.Resources.STR_RENDER_COMPLETE, _GetSuccessRenderingInfo(),
                          Autodesk.RaaS.RevitAddin.Properties.Resources.STR_VIEW_IMAGES_NOW, new BalloonFunctionClickedEventHandler(RevitRibbonUIUtils.defaultBalloonFunctionsHandler));
                }
                else if (CountFailRendering > 0 && CountSuccessRendering == 0)
                {
                    // Every counted job failed, so the problem balloon names the failed views.
                    RevitRibbonUIUtils.showBalloon("RenderProblem", Autodesk.RaaS.RevitAddin.Properties.Resources.STR_RENDER_PROBLEM, _GetFailedRenderingInfo(),
                         Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_LEARNMORE, new BalloonFunctionClickedEventHandler(RevitRibbonUIUtils.defaultBalloonFunctionsHandler));
                }
                else if (CountFailRendering > 0 && CountSuccessRendering > 0)
                {
                    // Mixed results: the success text is followed by a one-failure or n-failure
                    // line; for example, 3 successes and 2 failures add the failure message
                    // formatted with 2.
                    string tip = _GetSuccessRenderingInfo();
                    tip += "\n\n";
                    tip += (CountFailRendering == 1) ? Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDFAILED_OLNLYONE : string.Format(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERFAILED_OTHER, CountFailRendering);
                    RevitRibbonUIUtils.showBalloon("RenderComplete", Autodesk.RaaS.RevitAddin.Properties.Resources.STR_RENDER_COMPLETE, tip,
                         Autodesk.RaaS.RevitAddin.Properties.Resources.STR_VIEW_IMAGES_NOW, new BalloonFunctionClickedEventHandler(RevitRibbonUIUtils.defaultBalloonFunctionsHandler));
                }              
                // When every job was cancelled both counts are 0 and no balloon is shown; the list
                // and counts are then reset for the next submission.
                JobList.Clear();
                CountFailRendering = 0;
                CountSuccessRendering = 0;
            }
        }
       /// <summary>
       /// Builds the success text around the last finished view name. One success uses the single
       /// form, two use the TWO form, and more use the MORE form with the count of other views; for
       /// example, 5 successes give the name plus 4. It is called only when at least one job
       /// succeeded.
       /// </summary>
       private static string _GetSuccessRenderingInfo()
        {
            string ret = null;
            if (CountSuccessRendering == 1)
            {
                ret = string.Format(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERCOMPLETED, RenderCommand.SuccessViewName);
            }
            else if (CountSuccessRendering - 1 == 1)
            {
                ret = string.Format(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERCOMPLETED_TWO, RenderCommand.SuccessViewName);
            }
            else
            {
                ret = string.Format(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERCOMPLETED_MORE, RenderCommand.SuccessViewName, CountSuccessRendering - 1);
            }
            return ret;
        }
        /// <summary>
        /// Mirrors the success text for failures: one failure names the last failed view, and three
        /// or more add the number of other failed views.
        /// </summary>
        private static string _GetFailedRenderingInfo()
        {
            string ret = null;
            if (CountFailRendering == 1)
            {
                ret = string.Format(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERFAILED, RenderCommand.FailedViewName);
            }
            else if (CountFailRendering - 1 == 1)
            {
                ret = string.Format(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERCOMPLETED_TWO, RenderCommand.FailedViewName);
            }
            else
            {
                ret = string.Format(Autodesk.RaaS.RevitAddin.Properties.Resources.STR_INFO_RENDERFAILED_MORE, RenderCommand.FailedViewName, CountFailRendering - 1);
            }
            return ret;
        }

    }
}
