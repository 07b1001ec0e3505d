/*
 * Runs a caller's progress handler on a thread-pool thread: Run queues RunEvent, which raises
 * ProgressEventHandler with a null sender and a new REXProgress for the system in its arguments.
 */
using System;
using System.Threading;
using Autodesk.REX.Framework;

namespace REX.Engine
{
	public class REXProgressThread : IREXProgressThread
	{
		private REXSystem SystemRef;

		public REXProgressThread(REXSystem System)
		{
			SystemRef = System;
		}

		public event Autodesk.REX.Framework.REXProgressEventHandler ProgressEventHandler;

		public void Run()
		{
			ThreadPool.QueueUserWorkItem(RunEvent);
		}

		private void RunEvent(object PrgsObject)
		{
			REXProgressEventArgs REXProgressEventArgsVal = new REXProgressEventArgs();
			REXProgressEventArgsVal.Progress = new REX.Engine.REXProgress(SystemRef);
			ProgressEventHandler(null, REXProgressEventArgsVal);
		}
	}
}
