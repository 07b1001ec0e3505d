/*
 * Exposes module services by passing each call straight to the owning system: Level, Help and
 * About forward their arguments, and Context returns the system's context.
 */
using Autodesk.REX.Framework;
	namespace REX.Engine
	{
		public  class REXSystemModules : REXSystemObject, IREXSystemModules

		{
			
			public REXSystemModules(REXSystem System): base(System)
			{
			}
			
			#region "Properties"
			public REXContext Context
			{
				get {
					return SystemRef.Context;
				}
			}
			#endregion
				
			#region Methods
			
			public REXLevel Level(string Name)	
			{
				return SystemRef.Level(Name);
			}

			public void Help(string Name, long Context)
			{
				SystemRef.Help(Name, Context);
			}
			
			public void About(string Name)
			{
				SystemRef.About(Name);
			}
			#endregion
		}
	}
