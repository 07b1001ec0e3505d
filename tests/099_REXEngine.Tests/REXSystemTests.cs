/*
 * Loads the system component through REXEnvironment and checks what it exposes: the WinForms UI
 * factory, licence levels, the error list, both progress tools and engine resources. Every test
 * calls LoadSystem, which builds a fresh context and asserts that the engine's system refers back
 * to it.
 */
using System;
using Autodesk.REX.Framework;
using REX.Engine;
using REX.UI.Forms;
using Xunit;

namespace REXEngine.Tests
{
    /// <summary>
    /// The system component as the framework loads it (REXEnvironment.LoadEngine creates REX.Engine.REXSystem
    /// in the run context), with the WinForms UI factory, under Xvfb.
    /// </summary>
    public class REXSystemTests
    {
        /// <summary>
        /// LoadEngine fills context.Engine through the ref argument; the two asserts fail the
        /// calling test if the system is another type or holds another context.
        /// </summary>
        private static IREXSystem LoadSystem()
        {
            REXContext context = new REXContext();
            context.Product.Type = REXInterfaceType.Revit;
            context.Control.CultureInfoName = "en-US";
            new REXEnvironment("2023").LoadEngine(ref context);
            Assert.IsType<REXSystem>(context.Engine.System);
            Assert.Same(context, context.Engine.System.Context);
            return context.Engine.System;
        }

        [Fact]
        public void InitFactory_FormsTechnologyGivesTheWinFormsFactory()
        {
            // The cast relies on the type check in LoadSystem.
            REXSystem system = (REXSystem)LoadSystem();
            Assert.IsType<REXUIFactoryForms>(system.UIFactory);
            Assert.Equal(REXPresentationTechnologyType.Forms, system.Technology);
        }

        [Fact]
        public void Level_LicenceServiceRefusesFeature()
        {
            IREXSystem system = LoadSystem();
            // A feature query goes to the licence service, which grants nothing.
            Assert.Equal(REXLevel.REXLevelFree, system.Modules.Level("@\t\tREXModule"));
            // Anything that is not a licence request reports the free level.
            Assert.Equal(REXLevel.REXLevelFree, system.Modules.Level("REXModule"));
        }

        [Fact]
        public void Errors_CollectsAndCounts()
        {
            IREXSystemErrors errors = LoadSystem().Errors;
            // Cleared first so the count and flag below depend only on the two errors added here.
            errors.Clear();
            errors.AddError("e1", "Section too small", null, REXErrorLevel.Critical);
            errors.AddError("w1", "Large deflection", null, REXErrorLevel.Warning);
            Assert.Equal(2, errors.Count);
            // Is turns true once any error is listed; a description is looked up by the key it was
            // added under.
            Assert.True(errors.Is);
            Assert.Equal("Large deflection", errors.GetDescription("w1"));
            errors.Clear();
            Assert.Equal(0, errors.Count);
        }

        [Fact]
        public void Progress_StepsThroughTheFormsDialog()
        {
            IREXProgress progress = LoadSystem().Tools.Progress;
            progress.Steps = 3;
            progress.Step("Reading");
            progress.Step();
            // Two steps of three leave Position at 2, and the parameterless Step keeps the last
            // text given, Reading.
            Assert.Equal(2, progress.Position);
            Assert.Equal("Reading", progress.Text);
            progress.Hide();
        }

        [Fact]
        public void ProgressTask_StepsTheConnectedHostControls()
        {
            IREXProgress progress = LoadSystem().Tools.ProgressTask;
            var bar = new System.Windows.Forms.ProgressBar();
            var label = new System.Windows.Forms.Label();
            // Only the third control is checked for the text; the label passed second is never
            // read. With 4 steps, one Step moves the bar to 1.
            progress.ConnectExternal(bar, new System.Windows.Forms.Label(), label);
            progress.Steps = 4;
            progress.Step("Reading");
            Assert.Equal(1, bar.Value);
            Assert.Equal("Reading", label.Text);
            progress.Hide();
        }

        [Fact]
        public void Resources_TextsAndIconComeFromTheEngine()
        {
            IREXSystem system = LoadSystem();
            Assert.Equal("Network version!", system.Resources.Text("REXLevelHi"));
            Assert.IsType<System.Drawing.Icon>(system.Resources.Icon("REX"));
            Assert.Null(system.Resources.Text("NoSuchText"));
        }

        [Fact]
        public void Resources_WpfEngineIconWithoutIconFileIsReadFromItsStart()
        {
            // Installed before the system loads so the WPF types used by EngineIcon can be
            // resolved.
            WpfTypeShim.Resolver.Install();
            REXSystemResources resources = (REXSystemResources)LoadSystem().Resources;
            var frame = (System.Windows.Media.Imaging.BitmapFrame)resources.EngineIcon(true, null, REXPresentationTechnologyType.WPF);
            // Position 0 means the frame's stream is left at its start, ready to be read again.
            Assert.Equal(0, frame.Stream.Position);
            Assert.True(frame.Stream.Length > 0);
        }
    }
}
