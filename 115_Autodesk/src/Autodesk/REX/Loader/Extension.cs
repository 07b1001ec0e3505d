/*
 * Wraps one loaded extension instance for COM callers. Loader.Extension creates it and must call
 * SetInstance before any other member, because every method reaches the instance or context stored
 * there. Create fixes the window mode in the stored context and Run decides how to display the
 * extension. The command, event and status methods wrap their arguments in REXCommand or REXEvent
 * objects and forward them through IREXApplication.
 */
using System;
using Autodesk.REX.Framework;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
    [Guid("7C9DEB81-9EEA-4A38-BA29-9CD1B37FA328")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRexExtensionCOM))]
    [ComVisible(true)]
    public class Extension : IRexExtensionCOM, IRexExtension
    {
        private REXApplicationInstance InstanceRef = null;
        private string RunContextRef;
        private REXContext CtxRef;

        public bool Create(bool Modal, bool Control)
        {
            // The mode starts as a plain window, and Modal takes precedence over Control, so
            // Create(true, true) gives modal.
            CtxRef.Control.ControlMode = REXControlMode.REX_CONTROLMODE_WINDOW;
            CtxRef.Control.Mode = REXMode.REX_MODE_NORMAL;
            if (Modal)
                CtxRef.Control.ControlMode = REXControlMode.REX_CONTROLMODE_MODAL;
            else if (Control)
                CtxRef.Control.ControlMode = REXControlMode.REX_CONTROLMODE_CONTROL;

            return InstanceRef.Extension.Create(ref CtxRef);
        }

        public bool Run()
        {
            bool Show = true;
            // With a run context, the extension is first asked through the "UserInterface" user
            // command. A null reply means no UI, a bool reply decides directly, and any other
            // reply keeps Show true.
            if (RunContextRef != "" && RunContextRef != null)
            {
                REXCommand Cmd = new REXCommand(REXCommandType.REX_CMD_USER, "UserInterface");
                object ReturnValue = ((IREXApplication)InstanceRef.Extension).Command(ref Cmd);
                if (ReturnValue == null)
                    Show = false;
                else
                {
                    if (ReturnValue.GetType().Equals(typeof(bool)) == true)
                        Show = (bool)ReturnValue;
                }
            }
            if (Show == false)
            {
                REXCommand Cmd = new REXCommand(REXCommandType.REX_CMD_SHOW);
                // Without UI the extension is shown through REX_CMD_SHOW, and that reply is
                // returned as the result.
                return (bool)((IREXApplication)InstanceRef.Extension).Command(ref Cmd);
            }
            else
                return ((IREXApplication)InstanceRef.Extension).Show();
        }
        public object Control()
        {
            return ((IREXApplication)InstanceRef.Extension).Control();
        }

        public object Command(object Command)
        {
            REXCommand Cmd = new REXCommand(REXCommandType.REX_CMD_APPLICATION, Command);
            return ((IREXApplication)InstanceRef.Extension).Command(ref Cmd);
        }

        public object StandardCommand(IRexExtensionCommand Command, object CommandObject)
        {
            // The COM command enum is cast straight to REXCommandType, so their numeric values
            // have to match.
            REXCommand Cmd = new REXCommand((REXCommandType)Command, CommandObject);
            return ((IREXApplication)InstanceRef.Extension).Command(ref Cmd);
        }

        public object Event(object Event)
        {
            // A null event is answered with null without reaching the extension.
            if (Event == null)
                return null;
            REXEvent Evt = new REXEvent(REXEventType.REX_EVT_APPLICATION, Event);
            return ((IREXApplication)InstanceRef.Extension).Event(ref Evt);
        }

        public object StandardEvent(IRexExtensionEvent Event, object EventObject)
        {
            REXEvent Evt = new REXEvent((REXEventType)Event, EventObject);
            return ((IREXApplication)InstanceRef.Extension).Event(ref Evt);
        }

        public IRexExtensionStatus Status()
        {
            REXCommand Cmd = new REXCommand(REXCommandType.REX_CMD_STATUS);
            return (IRexExtensionStatus)((IREXApplication)InstanceRef.Extension).Command(ref Cmd);
        }

        public void Close()
        {
            ((IREXApplication)InstanceRef.Extension).Close();
        }
        internal void SetInstance(REXApplicationInstance Instance, REXContext Ctx, string RunContext)
        {
            InstanceRef = Instance;
            RunContextRef = RunContext;
            CtxRef = Ctx;
        }
    }
}
