/*
 * Hands out shared progress objects. Each getter creates its object on first use and keeps it in a
 * static field, so every REXSystemTools instance returns the same progress, progress task and
 * progress thread. Progress and ProgressThread forward to Prograss and PrograssThread.
 */
#region "Import"
using System;
using Autodesk.REX.Framework;
#endregion
	namespace REX.Engine
	{
		public class REXSystemTools : REXSystemObject, IREXSystemTools

		{

			#region "Variables"
			private static IREXProgress ProgressRef;
			private static IREXProgress ProgressTaskRef;
			private static REXProgressThread ProgressThreadRef;
			#endregion
			#region "Constructors"
			/// <summary>
			/// Resets the shared progress and thread so the next getter builds them for this
			/// system; the progress task is kept.
			/// </summary>
			public REXSystemTools(REXSystem System) : base(System)
			{
				ProgressRef = null;
				ProgressThreadRef = null;
			}
			#endregion
			#region "Properties"
			public REXContext Context
			{
				get {
					return SystemRef.Context;
				}
			}
			public IREXProgress Progress
			{
				get {
					return Prograss;
				}
			}
			public IREXProgressThread ProgressThread
			{
				get {
					return PrograssThread;
				}
			}
			public IREXProgress Prograss
			{
				get {
					if (ProgressRef == null) {
						ProgressRef = new REXProgress(SystemRef);
					}
					return ProgressRef;
				}
			}
			public IREXProgress ProgressTask
			{
				get {
					if (ProgressTaskRef == null) {
						ProgressTaskRef = new REXProgressTask(SystemRef);
					}
					return ProgressTaskRef;
				}
			}
			public IREXProgressThread PrograssThread
			{
				get {
					if (ProgressThreadRef == null) {
						ProgressThreadRef = new REXProgressThread(SystemRef);
					}
					return ProgressThreadRef;
				}
			}
			#endregion
		}
	}
