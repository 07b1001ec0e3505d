/*
 * Builds and runs an ordered list of extraction tasks against one Revit document held in a shared
 * TaskContext. It can also add task types found by MEF in an Extension folder beside the executor
 * assembly. The constructor composes those extensions, BuildTasks must then fill the two task
 * lists, and Run executes them. The link-resolving list runs first, outside any transaction; the
 * main list then runs inside a transaction group that is rolled back at the end. Task events are
 * forwarded through the manager's own events, and after each task a metrics message with timing,
 * memory use and status is raised the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.ExtractorUtility;
using Autodesk.BlueGlue.Performance;
using Autodesk.RevitExtractor;
using Autodesk.RevitExtractor.Task;

namespace Autodesk.RevitExtractor.Task
{
    internal sealed class TaskManager : IDisposable
    {
        /// <summary>
        /// Exported so that, during composition, extension tasks that import a TaskContext receive
        /// the same context the constructor was given.
        /// </summary>
        [Export(typeof(Task.TaskContext))]
        private Task.TaskContext m_Context = null;

        /// <summary>
        /// Filled by ComposeParts in the constructor, and left null when the Extension folder is
        /// absent, which BuildTasks checks. Being Lazy, each extension is only constructed when its
        /// Value is read in BuildTasks.
        /// </summary>
        [ImportMany(typeof(Task.AbstractTask))]
        private IEnumerable<Lazy<Task.AbstractTask>> m_ExtensionTasks = null;
        private readonly CompositionContainer mExtensionContainer;
        private readonly DirectoryCatalog mExtensionCatalog;

        public event PartCompleteDelegate OnPartComplete;
        public event PartStatusChanged OnPartStatusChanged;

        /// <summary>
        /// Runs inside the rolled-back transaction group, in insertion order.
        /// </summary>
        private readonly List<ITask> m_Tasks = new List<ITask>();
        /// <summary>
        /// Runs before the transaction group starts; BuildTasks puts only the link-resolving task
        /// here.
        /// </summary>
        private readonly List<ITask> m_Tasks_WithoutTransaction = new List<ITask>();
        private readonly PerfEventFactory peFactory = PerfEventFactory.GetFactory();
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(TaskManager));

        public TaskManager(Task.TaskContext context)
        {
            m_Context = context;

            // Find extensions if any were dropped in
            var assemblyDirectory = Path.GetDirectoryName(ExtractorUtility.Config.ExecutorAssembly.Location);
            // These early returns leave the container, catalog and extension list null, so no
            // extensions load; Dispose and BuildTasks both tolerate that.
            if (assemblyDirectory == null) return;
            var extensionDirectory = Path.Combine(assemblyDirectory, "Extension");
            if (!Directory.Exists(extensionDirectory)) return;

            var catalog = mExtensionCatalog = new DirectoryCatalog(extensionDirectory);
            {
                mExtensionContainer = new CompositionContainer(catalog);
                try
                {
                    // Satisfies this object's import and publishes its export. A composition
                    // failure is reported and logged rather than failing construction, and it
                    // leaves the extension list unset.
                    AttributedModelServices.ComposeParts(mExtensionContainer, this);
                }
                catch (Exception ex)
                {
                    var msg = "Error composing extensions.";
                    ExtractorToolkitInterop.ExceptionReporter.Report(msg, ex);
                    log.Error(msg, ex);
                }
            }
        }

        /// <summary>
        /// Releases the composition container and catalog, then disposes every task in either list
        /// that implements IDisposable.
        /// </summary>
        public void Dispose()
        {
            mExtensionContainer?.Dispose();
            mExtensionCatalog?.Dispose();
            foreach (var task in m_Tasks_WithoutTransaction)
            {
                (task as IDisposable)?.Dispose();
            }
            foreach (var task in m_Tasks)
            {
                (task as IDisposable)?.Dispose();
            }
        }

        private void AddTask(ITask task)
        {
            // The forwarders are subscribed before storing, so every queued task's events reach
            // the manager's own subscribers.
            task.OnPartComplete += task_OnPartComplete;
            task.OnPartStatusChanged += task_OnPartStatusChanged;
            m_Tasks.Add(task);
        }

        private void AddTask_WithoutTransaction(ITask task)
        {
            task.OnPartComplete += task_OnPartComplete;
            task.OnPartStatusChanged += task_OnPartStatusChanged;
            m_Tasks_WithoutTransaction.Add(task);
        }

        void task_OnPartStatusChanged(StatusReportMsg msg)
        {
            OnPartStatusChanged?.Invoke(msg);
        }

        void task_OnPartComplete(string path, Dictionary<string, string> fileProps)
        {
            OnPartComplete?.Invoke(path, fileProps);
        }

        public void BuildTasks()
        {
            AddTask_WithoutTransaction(new Task.ResolveLinkfileTask(m_Context));

            // ProcessNum 1 queues the full set of 3D and 2D tasks. Any other ProcessNum queues
            // either the 3D set, for client type EVT_DESIGN_DATA_EXTRACT_3D, or the 2D set. In
            // both 2D cases DWFxTask is chosen when IndexJSON.F2D is set, otherwise PDFTask.
            if (m_Context.Options.ProcessNum != 1)
            {
                if (m_Context.Options.ClientType == ClientType.EVT_DESIGN_DATA_EXTRACT_3D)
                {
                    AddTask(new Task.CreateInitialBubbleTask(m_Context));
                    AddTask(new Task.Map2dViewListTask(m_Context));
                    AddTask(new Task.PropDbTask(m_Context));
                    AddTask(new Task.ExtendedPropDbTask(m_Context));
                    AddTask(new Task.GARDENIAModelDataTask(m_Context));
                    AddTask(new Task.SVFTask(m_Context));
                }
                else
                {
                    AddTask(new Task.Map2dViewListTask(m_Context));
                    AddTask(new Task.ViewInfoTask(m_Context));
                    if (m_Context.IndexJSON.F2D)
                    {
                        AddTask(new Task.DWFxTask(m_Context));
                    }
                    else
                    {
                        AddTask(new Task.PDFTask(m_Context));
                    }
                }
            }
            else
            {
                AddTask(new Task.CreateInitialBubbleTask(m_Context));
                AddTask(new Task.PropDbTask(m_Context));
                AddTask(new Task.ExtendedPropDbTask(m_Context));
                AddTask(new Task.GARDENIAModelDataTask(m_Context));
                AddTask(new Task.ViewInfoTask(m_Context));
                AddTask(new Task.SVFTask(m_Context));
                if (m_Context.IndexJSON.F2D)
                {
                    AddTask(new Task.DWFxTask(m_Context));
                }
                else
                {
                    AddTask(new Task.PDFTask(m_Context));
                }
            }

            // Extensions are queued after the built-in tasks but before the two final tasks below.
            // A failing extension is reported and skipped so the others still load.
            if (m_ExtensionTasks != null)
            {
                foreach (var extensionTask in m_ExtensionTasks)
                {
                    try
                    {
                        var task = extensionTask.Value;
                        AddTask(task);
                        // Disabled extensions are still queued; RunTasks skips them when it
                        // reaches them.
                        log.InfoFormat("Extension {0} loaded {1}.", task.GetType(), task.IsEnabled() ? "and enabled" : "but disabled");
                    }
                    catch (Exception ex)
                    {
                        var msg = "Error getting one of the extensions.";
                        ExtractorToolkitInterop.ExceptionReporter.Report(msg, ex);
                        log.Error(msg, ex);
                    }
                }
            }

            // These are queued in exactly the cases that queued CreateInitialBubbleTask and
            // PropDbTask, so they always run after those. For example, ProcessNum 2 with a 2D
            // client type gets neither.
            if (m_Context.Options.ProcessNum == 1 || m_Context.Options.ClientType == ClientType.EVT_DESIGN_DATA_EXTRACT_3D)
            {
                AddTask(new Task.PostPropDbTask(m_Context));
                AddTask(new Task.CreateSubBubbleTask(m_Context));
            }
        }

        public void Run()
        {
            RunTasks(m_Tasks_WithoutTransaction);

            // The main tasks' changes to the document last only while they run, because the group
            // is rolled back rather than committed.
            using (var tg = new TransactionGroup(m_Context.Document, "TemporaryTransactionGroup"))
            {
                tg.Start();
                RunTasks(m_Tasks);
                try
                {
                    tg.RollBack();
                }
                catch (Exception ex)
                {
                    // A rollback failure is only logged because the tasks have already finished
                    // their work.
                    log.Error("Final rollback of transaction group crashes, ignore as we were able to extract", ex);
                }
            }
        }

        private void RunTasks(List<ITask> tasks)
        {
            foreach (var task in tasks)
            {
                if (!task.IsEnabled())
                {
                    log.InfoFormat("Skipped Task: {0}", task.Description);
                    continue;
                }

                log.InfoFormat("Start Task: {0}", task.Description);
                // Each enabled task gets its own perf event, in the same run as the context's
                // parent event and parented to it.
                PerfEvent pe = peFactory.CreatePerfEvent(m_Context.ParentPerfEvent.RunId);
                pe.ParentId = m_Context.ParentPerfEvent.EventId;
                pe.Cntr = task.Description;
                try
                {
                    task.Run(pe.EventId);
                }
                catch
                {
                    // A failure marks the event failed and rethrows. That stops the rest of this
                    // list, and when it happens in the link list the main list never runs. The
                    // finally block still saves the event and sends its metrics first.
                    pe.SetStatus(PerfEventStatus.EVENT_FAILED);
                    throw;
                }
                finally
                {
                    log.InfoFormat("End Task: {0}", task.Description);
                    peFactory.SaveEvent(pe);

                    ComplexFieldsStatusReportMsg rMsg = new ComplexFieldsStatusReportMsg();
                    rMsg.IsCollecToBDP = true;
                    rMsg.BDPMessageType = "[[extractor-metrics]]:";
                    rMsg.Message = "DSM_GenericInformation";
                    rMsg.ComplexFieldProps = new Dictionary<string, object>();

                    Dictionary<string, string> dataRow = new Dictionary<string, string>();
                    // The client type is read through the task's own context, which is the one
                    // passed to the built-in tasks and exported to extensions.
                    AbstractTask absTask = task as AbstractTask;
                    dataRow["rvt-ClientIndex"] = absTask.Context.Options.ClientType.ToString();

                    // For SVF and PDF tasks the counter name gains the 3D or 2D view count, for
                    // example "<description> Views Count: 12".
                    if (task is Task.SVFTask)
                    {
                        pe.Cntr += String.Format(" Views Count: {0}", absTask.Context.Get3DViews().Count);
                    }
                    else if (task is Task.PDFTask)
                    {
                        pe.Cntr += String.Format(" Views Count: {0}", absTask.Context.Get2DViews().Count);
                    }

                    dataRow["rvt-TaskName"] = pe.Cntr;
                    dataRow["rvt-ElapsedTime"] = pe.ElapsedTime.ToString();
                    dataRow["rvt-PeakPhysicalMemoryUsage"] =
                        ExtractorUtility.Utility.PeakMemoryUsageString(System.Diagnostics.Process.GetCurrentProcess());
                    dataRow["rvt-Status"] = pe.Status;

                    // The row is nested under one key and sent on the same path as task status
                    // messages. OnPartStatusChanged subscribers therefore receive one metrics
                    // message per enabled task, including a task that threw.
                    rMsg.ComplexFieldProps["rvt-TaskData"] = dataRow;

                    task_OnPartStatusChanged(rMsg);
                }
            }
        }
    }
}
