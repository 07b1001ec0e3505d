/*
 * Routes five control operations (initialization, layout, dialogs, data and queries) to
 * per-context hooks chosen from the connection extension's current context. Robot Structural
 * Analysis goes straight to the Common hook. The Revit and RSASteel contexts pass through a
 * CodeIndependent hook that itself defaults to Common, and any other context calls Common
 * directly. The void Common hooks throw NotImplementedException and Query_Common returns null, so
 * a subclass must override either Common or every context hook it can reach. Every dispatch
 * re-reads GetCurrentContext on each call.
 */
using System;
using Autodesk.REX.Framework;
using REX.API.Steel;

namespace REX.Common.Steel.Connections
{
    public class ControlSteelConnection<T_Extension, T_Data> : REXExtensionControl
    {
        public ControlSteelConnection(REXExtension Ext)
            : base(Ext)
        {
        }

        #region basic

        /// <summary>
        /// Casts through object because T_Extension is unconstrained, so a mismatched extension
        /// throws InvalidCastException on access.
        /// </summary>
        protected T_Extension ThisMainExtension
        {
            get { return (T_Extension) (object) ThisExtension; }
        }

        protected REXDFM DFM
        {
            get { return ThisExtension.DFM; }
        }

        #endregion

        /// <summary>
        /// Every dispatch method relies on this cast. If the extension is not a ConnectionExtension
        /// with the same type arguments, each of them throws.
        /// </summary>
        protected ConnectionExtension<T_Data, T_Extension> ThisConnectionExtension
        {
            get { return (ConnectionExtension<T_Data, T_Extension>) (object) ThisExtension; }
        }

        /// <summary>
        /// Read from the extension at each access, so a factory swapped on the extension is seen
        /// here at once.
        /// </summary>
        protected REXConnectionBaseFactory<T_Data, T_Extension> CurrentFactory
        {
            get { return ThisConnectionExtension.CurrentFactory; }
        }

        protected T_Data ThisData
        {
            get { return ThisConnectionExtension.ThisData; }
        }

        /// <summary>
        /// RSASteel is the context that the dispatch methods send to the _ASD hooks.
        /// </summary>
        protected bool IsASDContext
        {
            get { return ThisConnectionExtension.GetCurrentContext() == ESteelConnectionContext.RSASteel; }
        }

        protected bool IsRevitContext
        {
            get { return ThisConnectionExtension.GetCurrentContext() == ESteelConnectionContext.RevitsSteel; }
        }

        protected bool IsRobotContext
        {
            get { return ThisConnectionExtension.GetCurrentContext() == ESteelConnectionContext.RobotStructuralAnalysis; }
        }

        #region Initialization

        /// <summary>
        /// For example, in the Revit context this calls InitializeControl_Revit, then
        /// InitializeControl_CodeIndependent, then InitializeControl_Common, which throws unless a
        /// subclass overrides one of them.
        /// </summary>
        public void InitializeControl()
        {
            switch (ThisConnectionExtension.GetCurrentContext())
            {
                case ESteelConnectionContext.RobotStructuralAnalysis:
                    InitializeControl_Robot();
                    break;
                case ESteelConnectionContext.RevitsSteel:
                    InitializeControl_Revit();
                    break;
                case ESteelConnectionContext.RSASteel:
                    InitializeControl_ASD();
                    break;
                default:
                    InitializeControl_Common();
                    break;
            }
        }

        #region abstract

        /// <summary>
        /// Virtual with a throwing body, so leaving it unoverridden fails only when a context
        /// actually reaches it.
        /// </summary>
        protected virtual void InitializeControl_Common()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region virtual

        /// <summary>
        /// Shared step for the Revit and RSASteel contexts; overriding it covers both without
        /// touching Robot.
        /// </summary>
        protected virtual void InitializeControl_CodeIndependent()
        {
            InitializeControl_Common();
        }

        /// <summary>
        /// Robot skips the CodeIndependent step.
        /// </summary>
        protected virtual void InitializeControl_Robot()
        {
            InitializeControl_Common();
        }

        protected virtual void InitializeControl_Revit()
        {
            InitializeControl_CodeIndependent();
        }

        protected virtual void InitializeControl_ASD()
        {
            InitializeControl_CodeIndependent();
        }

        #endregion

        #endregion

        #region Layout

        /// <summary>
        /// Same routing as InitializeControl: Robot and unknown contexts reach SetLayout_Common
        /// directly, while Revit and RSASteel go through SetLayout_CodeIndependent.
        /// </summary>
        public void SetLayout()
        {
            switch (ThisConnectionExtension.GetCurrentContext())
            {
                case ESteelConnectionContext.RobotStructuralAnalysis:
                    SetLayout_Robot();
                    break;
                case ESteelConnectionContext.RevitsSteel:
                    SetLayout_Revit();
                    break;
                case ESteelConnectionContext.RSASteel:
                    SetLayout_ASD();
                    break;
                default:
                    SetLayout_Common();
                    break;
            }
        }

        #region abstract

        /// <summary>
        /// Throws by default; every context ends here unless a more specific override stops the
        /// chain.
        /// </summary>
        protected virtual void SetLayout_Common()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region virtual

        protected virtual void SetLayout_CodeIndependent()
        {
            SetLayout_Common();
        }

        protected virtual void SetLayout_Robot()
        {
            SetLayout_Common();
        }

        protected virtual void SetLayout_Revit()
        {
            SetLayout_CodeIndependent();
        }

        protected virtual void SetLayout_ASD()
        {
            SetLayout_CodeIndependent();
        }

        #endregion

        #endregion

        #region Dialogs

        /// <summary>
        /// Dialog setup follows the same context chain as layout.
        /// </summary>
        public void SetDialog()
        {
            switch (ThisConnectionExtension.GetCurrentContext())
            {
                case ESteelConnectionContext.RobotStructuralAnalysis:
                    SetDialog_Robot();
                    break;
                case ESteelConnectionContext.RevitsSteel:
                    SetDialog_Revit();
                    break;
                case ESteelConnectionContext.RSASteel:
                    SetDialog_ASD();
                    break;
                default:
                    SetDialog_Common();
                    break;
            }
        }

        #region abstract

        /// <summary>
        /// Throws by default, like the other void Common hooks.
        /// </summary>
        protected virtual void SetDialog_Common()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region virtual

        protected virtual void SetDialog_CodeIndependent()
        {
            SetDialog_Common();
        }

        protected virtual void SetDialog_Robot()
        {
            SetDialog_Common();
        }

        protected virtual void SetDialog_Revit()
        {
            SetDialog_CodeIndependent();
        }

        protected virtual void SetDialog_ASD()
        {
            SetDialog_CodeIndependent();
        }

        #endregion

        #endregion

        #region Data

        /// <summary>
        /// Data transfer is routed per context with the same fallbacks.
        /// </summary>
        public void SetData()
        {
            switch (ThisConnectionExtension.GetCurrentContext())
            {
                case ESteelConnectionContext.RobotStructuralAnalysis:
                    SetData_Robot();
                    break;
                case ESteelConnectionContext.RevitsSteel:
                    SetData_Revit();
                    break;
                case ESteelConnectionContext.RSASteel:
                    SetData_ASD();
                    break;
                default:
                    SetData_Common();
                    break;
            }
        }

        #region abstract

        /// <summary>
        /// Throws by default, so a subclass that supports a context without a specific SetData
        /// override must replace it.
        /// </summary>
        protected virtual void SetData_Common()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region virtual

        protected virtual void SetData_CodeIndependent()
        {
            SetData_Common();
        }

        protected virtual void SetData_Robot()
        {
            SetData_Common();
        }

        protected virtual void SetData_Revit()
        {
            SetData_CodeIndependent();
        }

        protected virtual void SetData_ASD()
        {
            SetData_CodeIndependent();
        }

        #endregion

        #endregion

        #region query

        /// <summary>
        /// Returns whatever the selected hook returns; with no overrides, every context yields
        /// null.
        /// </summary>
        public object Query(string query, params object[] args)
        {
            switch (ThisConnectionExtension.GetCurrentContext())
            {
                case ESteelConnectionContext.RobotStructuralAnalysis:
                    return Query_Robot(query, args);
                case ESteelConnectionContext.RevitsSteel:
                    return Query_Revit(query, args);
                case ESteelConnectionContext.RSASteel:
                    return Query_ASD(query, args);
                default:
                    return Query_Common(query, args);
            }
        }

        /// <summary>
        /// Unlike the void Common hooks this does not throw, so unanswered queries return null.
        /// </summary>
        protected virtual object Query_Common(string query, params object[] args)
        {
            return null;
        }

        protected virtual object Query_CodeIndependent(string query, params object[] args)
        {
            return Query_Common(query, args);
        }

        protected virtual object Query_Robot(string query, params object[] args)
        {
            return Query_Common(query, args);
        }

        /// <summary>
        /// Revit queries pass through Query_CodeIndependent before reaching Query_Common.
        /// </summary>
        protected virtual object Query_Revit(string query, params object[] args)
        {
            return Query_CodeIndependent(query, args);
        }

        protected virtual object Query_ASD(string query, params object[] args)
        {
            return Query_CodeIndependent(query, args);
        }

        #endregion
    }
}
