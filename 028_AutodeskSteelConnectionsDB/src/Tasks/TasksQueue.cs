/*
 * Holds a FIFO queue of tasks for one Revit document and a base task type. TasksQueue wraps a
 * Queue of IASTask, raises static events on enqueue, dequeue and removal, and scans the queue in
 * order to find a task by id, the task before an id, or pending UI parameter values and transforms
 * carried by ChangesFromRvt tasks. TasksQueueOutOfProcess shares another queue's storage and takes
 * the head off only once it has executed. ASTaskBase gives each task a new Guid and an accumulated
 * error message, and its execution only marks the task executed.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB.Tasks
{
   // This is a task queue with no asynchronous execution. It is executed outside of the application.
   class TasksQueueOutOfProcess : TasksQueue
   {
      /// <summary>
      /// The base copy shares the same Queue object as tq, so tasks enqueued through either
      /// instance are seen by both, until RemoveTask or the Tasks setter gives one of them a new
      /// queue.
      /// </summary>
      internal TasksQueueOutOfProcess(TasksQueue tq)
         : base(tq)
      { }

      internal TasksQueueOutOfProcess(Document doc)
         : base(doc)
      { }

      /// <summary>
      /// Returns null and leaves the queue unchanged when it is empty or its head has not executed
      /// yet; unlike the base version it raises no dequeue event.
      /// </summary>
      internal override IASTask Dequeue()
      {
         IASTask task = null;

         var queue = Tasks;
         if (queue != null)
         {
            // FirstOrDefault looks at the head without throwing on an empty queue, which Peek
            // would do.
            var t = Tasks.FirstOrDefault();
            if (t != null && t.Executed)
            {
               task = t;
               queue.Dequeue();
            }
         }
         return task;
      }
   }


   // Abstract class to represent a task to be enqueued
   abstract class ASTaskBase : IASTask, IDisposable
   {
      private string _errMsg = "";

      public ASTaskBase()
      {
         Executed = false;
         // Each task gets a fresh random Guid, so id lookups match exactly this instance unless Id
         // is later set.
         Id = System.Guid.NewGuid();
      }

      #region implements_ITask_interface

      public virtual bool Executed { get; set; }
      public virtual bool ChangesAppliedToRevit { get; set; }

      public virtual Guid Id { get; set; }

      public virtual Document Doc
      {
         get { return null; }
      }

      public virtual byte[] Closure { get; set; }

      public virtual byte[] BinaryData { get; set; }

      public virtual HashSet<Guid> Support { get; set; }

      public virtual string Description
      {
         get
         {
            return Properties.Resources.ChangeInfo_BasicChange_Undefined;
         }
      }

      public virtual string AdditionalInfo
      {
         get { return ""; }
      }

      public virtual SteelModelChanges ExecChanges { get; set; }

      public virtual MemoryWarningsList ExecWarnings { get; set; }

      public virtual ISet<ElementId> RvtIdsForWhichGraphicsIsAlreadyUpdated { get; set; }

      public virtual string DefaultSteelMaterial { get; set; }

      public virtual ElementId DefaultSteelMaterialId { get; set; }

      public virtual void AddErrorMsg(string err)
      {
         if (string.IsNullOrEmpty(_errMsg))
         {
            // Messages accumulate separated by newlines: adding "a" then "b" gives "a\nb".
            _errMsg = err;
         }
         else
         {
            _errMsg += "\n" + err;
         }
      }

      public virtual bool Execute(bool bPropagateChanges)
      {
         // Both execute methods only flag the task as executed and report success;
         // TasksQueueOutOfProcess.Dequeue relies on that flag.
         Executed = true;
         return true;
      }

      public virtual bool ExecuteSync(bool bPropagateChanges)
      {
         Executed = true;
         return true;
      }

      public virtual bool HasId(Guid id)
      {
         return Id.CompareTo(id) == 0;
      }

      public virtual ISet<Guid> GetAffectedByUITrickElementIds()
      {
         return new HashSet<Guid>();
      }


      public virtual string GetErrorMessage()
      {
         return _errMsg;
      }

      public virtual string GetInfo()
      {
         // With no recorded message this yields "Error(s): None".
         string txt = "Error(s): " + (_errMsg.Length > 0 ? _errMsg : "None");
         return txt;
      }

      #endregion

      public virtual HashSet<Guid> BuildClosure(bool bBasicClosureOnly)
      {
         return null;
      }
      public virtual void BuildTaskData()
      { }

      #region IDisposable Support

      bool disposedValue = false;

      protected virtual void Dispose(bool disposing)
      {
         // The flag makes repeated Dispose calls no-ops; nulling the properties drops the buffers
         // and change sets held by the task.
         if (!disposedValue)
         {
            // We always clear out the internal buffers
            // in cseo a reference is hold onto it ...
            Closure = null;
            BinaryData = null;
            Support = null;
            ExecChanges = null;
            ExecWarnings = null;
            RvtIdsForWhichGraphicsIsAlreadyUpdated = null;
            disposedValue = true;
         }
      }

      // This code added to correctly implement the disposable pattern.
      ~ASTaskBase()
      {
         Dispose(false);
      }

      public void Dispose()
      {
         Dispose(true);
         // The finalizer is suppressed because the work it would do has already run.
         GC.SuppressFinalize(this);
      }
      #endregion
   }


   // TasksQueue represents a queue of tasks, that have to be executed
   class TasksQueue
   {
      #region events

      internal delegate void TaskCancelledHandler(Document doc, IASTask task);
      /// <summary>
      /// These events are static, so one handler hears every queue; the document argument tells the
      /// queues apart.
      /// </summary>
      internal static event TaskCancelledHandler OnTaskCancelled;
      internal delegate void TaskDequeuedHandler(Document doc, IASTask task);
      internal static event TaskDequeuedHandler OnTaskDequeued;
      internal delegate void TaskEnquedHandler(Document doc, IASTask task);
      internal static event TaskEnquedHandler OnTaskEnqueued;

      #endregion

      private Document _doc;

      internal Document Document
      {
         get
         {
            return _doc;
         }
      }

      // only main tasks are added as elements to the queue
      private Queue<IASTask> _tasks = new Queue<IASTask>();

      internal TasksQueue(TasksQueue other)
      {
         if (other != null)
         {
            _doc = other._doc;
            _tasks = other._tasks;
         }
      }

      internal TasksQueue(Document doc)
      {
         _doc = doc;
      }

      internal Queue<IASTask> Tasks
      {
         get
         {
            return _tasks;
         }
         set
         {
            _tasks = value;
         }
      }

      internal bool Any()
      {
         return _tasks.Any();
      }

      internal int Count()
      {
         return _tasks.Count();
      }

      // returns the task before the one with the given id if the id is there
      // else null
      internal IASTask GetTaskBeforeId(Guid id)
      {
         // Remembers the last task seen before the match. For A, B, C the id of C gives B, the id
         // of A gives null, and an id not present gives null through the found check.
         bool found = false;
         IASTask task = null;

         foreach (var ct in _tasks)
         {
            if (id == ct.Id)
            {
               found = true;
               break;
            }
            task = ct;
         }
         if (!found)
         {
            task = null;
         }
         return task;
      }

      internal IASTask GetTaskById(Guid id)
      {
         // First task with a matching id, or null when there is none.
         return _tasks.Where(x => x.Id == id).FirstOrDefault();
      }

      internal void Enqueue(IASTask newTask)
      {
         _tasks.Enqueue(newTask);
         if (OnTaskEnqueued != null)
         {
            OnTaskEnqueued(_doc, newTask);
         }
      }

      internal virtual IASTask Dequeue()
      {
         // Queue.Dequeue throws InvalidOperationException on an empty queue; the event fires only
         // after the task is removed.
         IASTask task = _tasks.Dequeue();
         if (OnTaskDequeued != null)
         {
            OnTaskDequeued(_doc, task);
         }
         return task;
      }

      internal virtual IASTask Peek()
      {
         return _tasks.Peek();
      }

      internal virtual void RemoveTask(IASTask obsoleteTask)
      {
         // Rebuilds the queue in order without every task whose id matches; the cancel event fires
         // even when nothing was removed, and the new queue is no longer shared with copies.
         _tasks = new Queue<IASTask>(_tasks.Where(s => !obsoleteTask.HasId(s.Id)));
         if (OnTaskCancelled != null)
         {
            OnTaskCancelled(_doc, obsoleteTask);
         }
         SteelModelManager.Instance.ResetDebugTimer();
      }


      internal bool HasParamValueTask(Guid asUid, ElementId paramId, out ParameterValue pv)
      {
         bool bRes = false;
         pv = null;
         // There is no break, so when several ChangesFromRvt tasks hold a value, the last one in
         // queue order is returned.
         foreach (var obj in _tasks)
         {
            if (obj is ChangesFromRvt)
            {
               ChangesFromRvt task = ((ChangesFromRvt)obj);

               ParameterValue ptpv;
               if (task.HasUiTrickParamValue(asUid, paramId, out ptpv))
               {
                  bRes = true;
                  pv = ptpv;
               }
            }
         }
         return bRes;
      }

      internal bool HasAnyUiTrickTransformTask()
      {
         var res = false;
         foreach (var obj in _tasks)
         {
            if (obj is ChangesFromRvt)
            {
               ChangesFromRvt task = ((ChangesFromRvt)obj);
               if (task != null && task.HasAnyUiTrickTransform())
               {
                  res = true;
                  break;
               }
            }
         }
         return res;
      }

      internal bool HasUiTrickTransformTask(Guid asUid, out Transform trf)
      {
         trf = null;
         Transform ptTrf = null;
         foreach (var obj in _tasks)
         {
            if (obj is ChangesFromRvt)
            {
               ChangesFromRvt task = ((ChangesFromRvt)obj);
               if (task.HasUiTrickTransform(asUid, out ptTrf))
               {
                  if (trf == null)
                  {
                     trf = ptTrf;
                  }
                  else
                  {
                     // Transforms compose in queue order: with T1 queued before T2 the result is
                     // T2.Multiply(T1), applying T1 first and then T2.
                     trf = ptTrf.Multiply(trf);
                  }
               }
            }
         }
         return trf != null;
      }
   }
}
