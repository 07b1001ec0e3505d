using Dynamo.Controls;
using Dynamo.Extensions;
using Dynamo.Graph.Nodes;
using Dynamo.Models;
using Dynamo.ViewModels;
using Dynamo.Visualization;
using Dynamo.Wpf.Rendering;
using Dynamo.Wpf.ViewModels.Watch3D;
using DynamoPlayer;
using DynamoPlayerExtension.Host;
using NDesk.Options;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DynamoPlayerExtension.Extension
{
    public class DynamoPlayerExtension : IExtension
    {
        private const string extensionName =  "Dynamo Player Extension";

        // This is the player server that gets created during Ready
        private PlayerServer playerServer;

        public void Dispose()
        {
        }

        public string Name
        {
            get
            {
                return extensionName;
            }
        }

        public string UniqueId
        {
            get
            {
                return "3CD8E967-22D5-46C7-8E08-316BC53AEA1D";
            }
        }

        /// <summary>
        /// This method will setup the helix view required for Player CLI to support 3dWatch nodes.
        /// </summary>
        /// <param name="model">DynamoModel required to setup the the View</param>
        /// <param name="helixViewModel">Pass back an HelixWatch3DViewModel required to setup the view</param>
        /// <param name="helixView">Pass back a Watch3Dview setup for helix rendering for CLI</param>
        private static void SetUpHelix3DView(DynamoModel model, out HelixWatch3DViewModel helixViewModel, out Watch3DView helixView)
        {
            // The window is placed far off screen and kept hidden, so the 3D view has a real WPF
            // host with a size and no visible UI.
            Window win = new Window
            {
                Left = -100000,
                Width = 500,
                Height = 500,
                Visibility = Visibility.Hidden
            };

            var factory = new HelixRenderPackageFactory();
            helixViewModel = HelixWatch3DViewModel.TryCreateHelixWatch3DViewModel(
                null,
                new Watch3DViewModelStartupParams(model),
                null);

            // Setup must come before the view is bound, so the render factory is in place when the
            // view first reads the view model.
            helixViewModel.Setup(null, factory);
            helixViewModel.IsGridVisible = false;

            helixView = new Watch3DView
            {
                Width = 500,
                Height = 500,
                DataContext = helixViewModel
            };

            var grid = new Grid()
            {
                Width = 500,
                Height = 500, 
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
            };
            win.Content = grid;
            win.ShowInTaskbar = false;

            grid.Children.Add(helixView);
            // The window is shown, even though it stays hidden, so the visual tree and the render
            // surface are created.
            win.Show();

        }


        public void Ready(ReadyParams rp)
        {
            // The DynamoModel is read from a private field by reflection; if that field is absent,
            // GetField returns null and the call throws.
            var model = rp.GetType().GetField("dynamoModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rp) as DynamoModel;
            // The server only starts in CLI mode; with the UI running the extension does nothing.
            if (model == null || !model.CLIMode)
            {
                return;
            }
            // this is the type of server we are going to create
            string serverType = "WS";

            int playerPort = -1;
            var p = new OptionSet()
                .Add("playerport=|playerPort=",
                    "Specify player server port", (string port) => int.TryParse(port, out playerPort))
                .Add("restserver|restServer",
                    "Create a Rest server rather than the default WebSockets.",
                    flag => {
                        // The handler receives null when the option is given as "restserver-", so
                        // only a plain flag switches to REST.
                        if (flag != null)
                            serverType = "REST";
                    });
            var originalArgs = Environment.GetCommandLineArgs();
            p.Parse(originalArgs);

            PlayerCommunicator playerComm = null;

            switch (serverType)
            {
                case "REST":
                    playerComm = new PlayerComunicatorRest();
                    break;
                case "WS":
                default:
                    playerComm = new PlayerComunicatorWS();
                    break;
            }
            // Zero and negative ports are ignored, so the communicator keeps its own default.
            if (playerPort > 0)
            {
                playerComm.DesiredPort = playerPort;
            }

            playerServer = new PlayerServer(null, playerComm);

            // Get the host
            Assembly executingAssemble = Assembly.GetEntryAssembly();

            // This captures the dispatcher of the thread running Ready, which is the one that
            // created the hidden window, so the host can marshal work onto it.
            var dp = Dispatcher.CurrentDispatcher;

            // The player implementation has the 3dview implemented as part of the Dynamo View. To get this to work propertly with the Dynamo
            // Extension, we create a window that will only be used for obtaining the 3dView and we don't show it in any taskbar

            HelixWatch3DViewModel helixViewModel = null;
            Watch3DView helixView = null;

            SetUpHelix3DView(model, out helixViewModel, out helixView);

            var player_host = new PlayerHostDynamoDefault(playerServer, null, model, dp, helixView);

            // The host is attached before Start so the server has a client as soon as it listens.
            playerServer.HostClient = player_host;
            // Run the host and listen always
            playerServer.Start(PlayerServer.Owner.Dynamo);
            PlayerServer.Store(playerServer);
        }

        public void Shutdown()
        {
            if(playerServer != null)
            {
                // The server is dismissed only if Ready created one, which happens in CLI mode
                // only.
                PlayerServer.Dismiss(playerServer);
            }
        }

        public void Startup(StartupParams sp)
        {
        }
    }
}
