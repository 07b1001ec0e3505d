/*
 * Supplies texts, images and icons to modules. Texts and images come from the engine's resource
 * managers. Icons are loaded from files located through REXEnvironment paths for the system's
 * version, falling back to the embedded REX icon. The product icon is chosen from product data
 * read through REXController and returned as a BitmapFrame for WPF or a System.Drawing.Icon
 * otherwise.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows;
using Autodesk.Common;
using REX.UI;
using REX.Common;
using Autodesk.REX.Framework;
using System.Windows.Media.Imaging;
using REX.Engine.Properties;
using REX.Engine.Resources.Strings;

	namespace REX.Engine
	{
		public  class REXSystemResources : REXSystemObject, IREXSystemResources
		{			
			public REXSystemResources(REXSystem System): base(System)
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
				
			public string Text(string Name)
			{
				return Texts.ResourceManager.GetString(Name);
				
			}

			public object Image(string Name)
			{
				return Properties.Resources.ResourceManager.GetObject(Name);
			}

			/// <summary>
			/// Same lookup as Image; the result is whatever object the resource holds.
			/// </summary>
			public object Icon(string Name)
			{
				return Properties.Resources.ResourceManager.GetObject(Name);
			}
			
			/// <summary>
			/// Looks for a file named REX.ico in the module's common folder; returns null when it
			/// is absent.
			/// </summary>
			public object ModuleIcon(string Name)
			{
				REXEnvironment Env = new REXEnvironment(SystemRef.GetVersionName());
				string IconFile = Env.GetModulePath(REXEnvironment.PathType.COMMON, Name) + @"\" + "REX.ico";
				if (File.Exists(IconFile))
				{
					return new Icon(IconFile);
				}
				return null;
			}
			
			public object EngineIcon()
			{
				return EngineIcon(true, null);
			}

            public object EngineIcon(bool CheckSubscription, string IconName)
            {
                return EngineIcon(CheckSubscription, IconName, Context.Control.PresentationTechnology);
            }

            /// <summary>
            /// Icon file choice, last match wins: REX_Icon product data, then the IconName entry if
            /// non-empty, then SubscriptionIcon when CheckSubscription is set, the options contain
            /// "subscription" in any case, and that icon is named.
            /// </summary>
            public object EngineIcon(bool CheckSubscription, string IconName, REXPresentationTechnologyType technology)
			{
				REXContext Context = this.Context;
				string MenuName = Common.REXController.GetProductName(ref Context);
				string IconFile = Common.REXController.GetProductData(ref Context, "REX_Icon");
				string OptionsName = Common.REXController.GetProductData(ref Context, "REX_Options").ToLower();
				string SubscriptionIcon = Common.REXController.GetProductData(ref Context, "SubscriptionIcon");
				
				REXEnvironment Env = new REXEnvironment(SystemRef.GetVersionName());
				string IconPathFile = Env.GetPath(REXEnvironment.PathType.COMMON, MenuName);
				
				// Check alternative Icon file for Product
				if (!String.IsNullOrEmpty(IconName))
				{
					string IconFileVal = Common.REXController.GetProductData(ref Context, IconName);
					if (!String.IsNullOrEmpty(IconFileVal))
					{
						IconFile = IconFileVal;
					}
				}
				
				// Validate if is subscription and check to use subscriptionIcon
				if ((OptionsName.IndexOf("subscription") > -1) & CheckSubscription & (!String.IsNullOrEmpty(SubscriptionIcon)))
				{
					IconFile = SubscriptionIcon;
				}
				
				IconPathFile = IconPathFile + @"\" + IconFile;

				System.Drawing.Icon IconVal = null;
				if (File.Exists(IconPathFile))
				{
					if (technology == REXPresentationTechnologyType.WPF)
					{
						return BitmapFrame.Create(new Uri(IconPathFile));
					}
					else
					{
						return new Icon(IconPathFile);
					}
				}
				else
				{
					// Fallback to the embedded icon. For WPF it is saved to a stream, and the
					// stream is rewound to 0 so BitmapFrame reads from the start.
					IconVal = Properties.Resources.REX;
					if (technology == REXPresentationTechnologyType.WPF && IconVal != null)
					{
						MemoryStream IconStream = new MemoryStream();
						IconVal.Save(IconStream);
						IconStream.Position = 0;
						return BitmapFrame.Create(IconStream);
					}					
					return IconVal;
				}
			}
			
			/// <summary>
			/// Order: the module's own REX.ico, then product data named IconName, then the plain
			/// product icon for external modules, else the default with the subscription check.
			/// </summary>
			public object EngineIcon(string IconName)
			{
				object EngineObj = ModuleIcon(IconName);
				if (EngineObj == null)
				{
					REXContext Context = this.Context;
					string test = Common.REXController.GetProductData(ref Context, IconName);
					if(!String.IsNullOrEmpty(test)){
						return EngineIcon(false, IconName);
					}
					if (IsExternalModule(IconName))
					{
						return EngineIcon(false, null);
					}
					return EngineIcon();
				}
				return EngineObj;
			}
			
			/// <summary>
			/// A module counts as internal when its existing folder path contains the root or user
			/// modules path, compared case-insensitively, or when a compared path is empty.
			/// Example: module folder c:\root\mods\m under root C:\Root is internal. A missing
			/// module folder stays external unless the user folder check clears it.
			/// </summary>
			public bool IsExternalModule(string ModuleName)
			{
				REXEnvironment Env = new REXEnvironment(SystemRef.GetVersionName());
				string RootDir = Env.GetPath(REXEnvironment.PathType.ROOT);
				string UserDir = Env.GetUserLocationModules(false);
				string ModuleDir = Env.GetModulePath(REXEnvironment.PathType.REX, ModuleName);

				bool External = true;

				if (Directory.Exists(ModuleDir))
				{
					if (!String.IsNullOrEmpty(RootDir) && !String.IsNullOrEmpty(ModuleDir))
					{
						if (ModuleDir.ToLower().IndexOf(RootDir.ToLower()) < 0)
						{
							External = true;
						}
						else
						{
							External = false;
						}
					}
					else
					{
						External = false;
					}
				}

				if (External && Directory.Exists(UserDir))
				{
					if (!String.IsNullOrEmpty(UserDir) && !String.IsNullOrEmpty(ModuleDir))
					{
						if (ModuleDir.ToLower().IndexOf(UserDir.ToLower()) < 0)
						{
							External = true;
						}
						else
						{
							External = false;
						}
					}
					else
					{
						External = false;
					}
				}

				return External;
			}
			#endregion
		}
	}
