/*
 * Declares the COM-visible contract between a host and an extension. It holds enums for standard
 * events, commands and status, the extension interface in two declarations with the same members
 * but distinct GUIDs, and a module interface that describes a module and runs it with a context
 * string. Extension members cover creation with modal and control flags, running, free-form and
 * standard commands, free-form and standard events, status queries and closing.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
   #region IRexExtension types

   /// <summary>
   /// Values are explicit and exposed to COM, so the numbers are part of the contract; no member
   /// has value 0, so default(IRexExtensionEvent) matches no named event.
   /// </summary>
   [ComVisible(true)]
   [Guid("A97BA3D7-0347-4860-A862-A4566D1791C1")]
   public enum IRexExtensionEvent
   {
      Code = 1,
      PreferencesChanged = 2
   }

   [ComVisible(true)]
   [Guid("D80311E5-05F3-47A3-966D-50E561DE01F5")]
   public enum IRexExtensionCommand
   {
      Apply = 1,
      OK = 2,
      Run = 3,
      Close = 4,
      Help = 5,
      About = 6,
      Command = 7,
      Query = 8,
      /// <summary>
      /// Status jumps to 20, so 9 through 19 have no names; casting one of those numbers still
      /// gives a valid enum value that matches no member.
      /// </summary>
      Status = 20
   }

   [ComVisible(true)]
   [Guid("099243C1-4440-4091-95D7-286D944A62ED")]
   public enum IRexExtensionStatus
   {
      /// <summary>
      /// None is 0, which is also the default value of this enum type.
      /// </summary>
      None    = 0,
      Visible = 1,
      Hidden  = 2,
      Closed  = 3,
      Busy    = 4
   }

   #endregion IRexExtension types

   #region IRexExtension objects

   // IRexExtension interface
   [ComVisible(true)]
   [Guid("698DD7E2-4737-4D91-905D-97B697046989")]
   public interface IRexExtension
   {
      // Creation
      Boolean Create(Boolean Modal, Boolean Control);

      // Running
      Boolean Run();

      // Control
      Object Control();

      // Command
      Object Command(Object Command);

      // Command
      Object StandardCommand(IRexExtensionCommand Command, Object CommandObject);

      IRexExtensionStatus Status();

      // Events
      Object Event(Object Event);
      Object StandardEvent(IRexExtensionEvent Event, Object EventObject);

      // Close
      void Close();
   }

      /// <summary>
      /// Same members and signatures as IRexExtension under a separate GUID; a change to one needs
      /// the matching change in the other to keep the two alike.
      /// </summary>
      [ComVisible(true)]
   [Guid("2E135927-545C-4A74-9FDF-0C3B79173C10")]
   public interface IRexExtensionCOM
   {
      // Creation
      Boolean Create(Boolean Modal, Boolean Control);

      // Running
      Boolean Run();

      // Control
      Object Control();

      // Command
      Object Command(Object Command);

      // Command
      Object StandardCommand(IRexExtensionCommand Command, Object CommandObject);

      IRexExtensionStatus Status();

      // Events
      Object Event(Object Event);
      Object StandardEvent(IRexExtensionEvent Event, Object EventObject);

      // Close
      void Close();
   }

   // IRexExtensionModule class - declaration
   [ComVisible(true)]
   [Guid("7BF220DF-779A-4F58-B197-1DE95559B7A5")]
   public interface IRexExtensionModule
   {
      // Module Informations
      String Name { get; }
      String Description { get; }
      String FullDescription { get; }

      String CategoryName { get; }
      String CategoryDescription { get; }

      String ImageLargePath { get; }
      String ImagePath { get; }
      Int64 ImageLarge { get; }
      Int64 Image { get; }

      String VersionName { get; }
      String ProductContextName { get; }
      String Version { get; }

      String FullPath { get; }

      Boolean IsExternal { get; }

      // Execute
      Boolean Run(String context);
   }

   #endregion IRexExtension objects
}
