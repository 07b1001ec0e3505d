using System;
using System.Diagnostics;

using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using UI = Autodesk.Revit.UI;
using DB = Autodesk.Revit.DB;

namespace LaunchFormIt
{
  /// <summary>
  /// Client side of the link to FormIt. A dedicated thread connects, then runs a receive loop and a
  /// send loop. The UI thread records changes in dirty-flagged fields under m_dataLock, and the
  /// send loop forwards only the flagged ones.
  /// </summary>
  public class CommunicationWebSocket
  {
    private enum RunStatus
    {
      Stopped,   // subthread is not running
      Starting,  // subthread is starting up, but hasn't yet started running a loop
      Running    // subthread is runninging
    };

    public string AXMPath { get; set; }
    public UI.UIDocument DocUI { get; set; }
    private Thread m_socketThread;
    public Dispatcher MainDispatcher { get; set; }

    private ClientWebSocket m_socket = new ClientWebSocket();
    private CancellationTokenSource m_cts = new CancellationTokenSource();
    private RunStatus m_running = RunStatus.Stopped;
    private readonly Object m_dataLock = new object();

    // Message data to be synced to FormIt
    private bool m_messageCameraDirty;
    private string m_cameraChangedStr;
    private string m_prevCameraChangedStr;
    private bool m_prevIsPerspective;
    
    /// <summary>
    /// Starts true so the document name is sent on the first send pass after connecting.
    /// </summary>
    private bool m_documentNameDirty = true;
    private string m_documentName;
    
    private bool m_locationDirty;
    private string m_placeName;
    private double m_latitude;
    private double m_longitude;

    /// <summary>
    /// -1 means no process recorded; GetFormItProcessId returns -1 in that case.
    /// </summary>
    private int m_formItProcessId = -1;

    System.Action<string, string, string> actionTaskDialog = (title, instruction, content) =>
    {
      LaunchFormItCommand.ShowTaskDialog(title, instruction, content, "");
		};

    ~CommunicationWebSocket()
    {
      Stop();
    }

		public CommunicationWebSocket(UI.UIDocument docUI, Dispatcher currentDispatcher)
		{
		  DocUI = docUI;
		  MainDispatcher = currentDispatcher;

		  // It's not tested fully when first document is open, but better to call it once at least
		  OnDocumentNameChanged(docUI.Document.Title);
		}

    /// <summary>
    /// Both loops exit once the status is not Running. Cancelling the token also ends a pending
    /// ConnectAsync, ReceiveAsync or SendAsync with OperationCanceledException.
    /// </summary>
    public void Stop()
    {
      m_running = RunStatus.Stopped;
      m_cts.Cancel();
    }

    public void OnDocumentNameChanged(string name)
    {
      lock (m_dataLock)
      {
        m_documentName = string.Copy(name);
        m_documentNameDirty = true;
      }
    }

    public void UpdateLocation(string placeName, double latitude, double longitude)
    {
      lock (m_dataLock)
      {
        // A null place name is sent as an empty string.
        m_placeName = placeName != null ? string.Copy(placeName) : string.Empty;
        m_latitude = latitude;
        m_longitude = longitude;
        m_locationDirty = true;
      }
    }

  public void UpdateViewOrientation3D(DB.ViewOrientation3D v3d, bool force=false)
  {
    EventManager eventManager = EventManager.Instance;
    // force only bypasses the sync setting for sending; the view change below still requires
    // camera sync to be enabled.
    if(!(force || eventManager.m_enableCameraSync))
    {
      return;
    }

    DB.View activeView = DocUI.ActiveGraphicalView;
    DB.View3D activeView3D = activeView as DB.View3D;
    // Acts only when the perspective mode differs from the last one seen. It zooms to fit, then
    // applies the orientation. m_prevIsPerspective starts false, so the first perspective view
    // triggers this.
    if(eventManager.m_enableCameraSync && activeView != null && (activeView3D != null && activeView3D.IsPerspective != m_prevIsPerspective))
    {
      m_prevIsPerspective = activeView3D.IsPerspective;

      foreach(UI.UIView uiView in DocUI.GetOpenUIViews())
      {
        if(uiView.ViewId.Equals(activeView.Id))
        {
          uiView.ZoomToFit();
          break;
        }
      }

      activeView3D.SetOrientation(v3d);
    }

    // Connects up to the Core JSON message handling
    MessageCameraChanged messageCameraChanged = new MessageCameraChanged(new Point3D(v3d.EyePosition.X, v3d.EyePosition.Y, v3d.EyePosition.Z),
        new Vector3D(v3d.ForwardDirection.X, v3d.ForwardDirection.Y, v3d.ForwardDirection.Z),
        new Vector3D(v3d.UpDirection.X, v3d.UpDirection.Y, v3d.UpDirection.Z));
        
    var str = Newtonsoft.Json.JsonConvert.SerializeObject(messageCameraChanged);
    // An unchanged camera is not queued again. m_prevCameraChangedStr is used only here, outside
    // the lock.
    if(str != m_prevCameraChangedStr)
    {
      m_prevCameraChangedStr = str;
      lock (m_dataLock)
      {
        // Only the latest camera string is kept; one not yet sent is overwritten.
        m_cameraChangedStr = str;
        m_messageCameraDirty = true;
      }
    }
  }

  public void Start(int processID)
  {
    try
    {
      EventManager eventManager = EventManager.Instance;
      // Set before the thread starts so GetFormItProcessId reports the process while the port file
      // is awaited, which can take up to 10 minutes.
      m_running = RunStatus.Starting;

      // When the socket thread is completed, make sure we clean up so that future commands can start a new thread.
      System.Action socketThreadCompleted = () => 
      {
        LaunchFormItCommand.RemoveCommunicationWebSocket(this);
      };
      
      m_socketThread = new Thread(() =>
      {
        Task sendMessagesTask;
        try
        {
          m_formItProcessId = processID;
          int portNumber = getFormItPort(processID);

          // 0 means no port file was found, or it held 0; the thread ends here without connecting.
          if(portNumber == 0)
          {
            m_running = RunStatus.Stopped;
            MainDispatcher.BeginInvoke(socketThreadCompleted);
						return;
					}

          string uri = "ws://localhost:" + portNumber.ToString();
          // Waiting on the token lets Stop end a hanging connect; the resulting exception lands in
          // the catch below.
          m_socket.ConnectAsync(new System.Uri(uri), m_cts.Token).Wait(m_cts.Token);
        }
        catch (System.Exception exc)
        {
          DocUI.Application.Application.WriteJournalComment("LaunchFormIt unexpected exception when starting the WebSocket server: " + exc.TargetSite.Name + ": " + exc.Message, true);
          m_running = RunStatus.Stopped;
          return;
        }

        // Must be set before either loop starts, since both exit on any other status.
        m_running = RunStatus.Running;
        sendMessagesTask = Task.Run(async () => await SendMessages());
        var ReceiveMessagesTask = ReceiveMessages();
        // The thread blocks until the receive loop ends; the send loop ends on its own once the
        // status leaves Running.
        ReceiveMessagesTask.Wait();
        m_socket.Abort();

        // We need to call the completed callback on the ui thread when the thread completes
        MainDispatcher.BeginInvoke(socketThreadCompleted);
      });

      m_socketThread.Start();
    }
    catch (System.Exception exc)
    {
      DocUI.Application.Application.WriteJournalComment("LaunchFormIt unexpected exception when executing the WebSocket thread: " + exc.TargetSite.Name + ": " + exc.Message, true);
      m_running = RunStatus.Stopped;
    }
  }

  private async Task ReceiveMessages()
    {
      EventManager eventManager = EventManager.Instance;

      // Each pass reads one complete message of any length in 4096-byte chunks, gathering the
      // fragments until EndOfMessage.
      while (m_running == RunStatus.Running)  // Need to create new buffers per receive request
      {
        ArraySegment<byte> buffer = new ArraySegment<byte>(new byte[4096]);
        WebSocketReceiveResult result = null;
        string message = null;

        using (var ms = new MemoryStream())
        {
          do
          {
            try
            {
              result = await m_socket.ReceiveAsync(buffer, m_cts.Token);
            }
            catch (OperationCanceledException)
            {
              m_running = RunStatus.Stopped;
              break;
            }
            catch (System.Exception exc)
            {
              DocUI.Application.Application.WriteJournalComment("LaunchFormIt unexpected exception when receiving WebSocket messages: " + exc.TargetSite.Name + ": " + exc.Message, true);
              m_running = RunStatus.Stopped;
              break;
            }

            if (result.MessageType == WebSocketMessageType.Close)
            {
              m_running = RunStatus.Stopped;
              break;
            }
            ms.Write(buffer.Array, buffer.Offset, result.Count);

          } while (!result.EndOfMessage);

          if (m_running == RunStatus.Running)   // Don't bother reading the buffer if the loop died
          {
            ms.Seek(0, SeekOrigin.Begin);
            if (result.MessageType == WebSocketMessageType.Text)
            {
              using (var reader = new StreamReader(ms, Encoding.UTF8))
              {
                message = reader.ReadToEnd();
              }
            }
            //else ignore binary messages
          }

          // Handle this here because the memory stream is in a using statement
          // NOTE: We need to check to make sure the message isn't null because of a race condition; m_running == RunStatus.Running above, but meanwhile FormIt closed 
          // and crashed the app.  In this case, the memory stream is disposed too soon
          if (message == null || !eventManager.HandleMessage(DocUI, MainDispatcher, message, this))
          {
            m_running = RunStatus.Stopped;
          }
        }
      }  // while 
    }

    private async Task SendMessages()
    {
      while (m_running == RunStatus.Running)
      {
        try
        {
          if (m_messageCameraDirty)
          {
            // Make sure we specify the entire buffer in SendAsync; 
            // if we reuse a byte buffer, we can cause a crash
            byte[] arrayMessageCameraDirty;

            // The flag is cleared and the data copied in one locked step. A change arriving during
            // the send sets the flag again and goes out on the next pass.
            lock (m_dataLock)
            {
              m_messageCameraDirty = false;
              arrayMessageCameraDirty = Encoding.UTF8.GetBytes(m_cameraChangedStr);
            }
            await m_socket.SendAsync(new ArraySegment<byte>(arrayMessageCameraDirty, 0, arrayMessageCameraDirty.Length), WebSocketMessageType.Text, true, m_cts.Token);
          }

          // Each pass sends in this order: camera, document name, location.
          if (m_documentNameDirty)
          {
            byte[] arrayMessageDocumentNameDirty;
            
            lock (m_dataLock)
            {
              m_documentNameDirty = false;
              MessageDocumentNameChanged messageDocumentNameChanged = new MessageDocumentNameChanged(m_documentName);
              var messageDocumentNameChangedStr = Newtonsoft.Json.JsonConvert.SerializeObject(messageDocumentNameChanged);
              arrayMessageDocumentNameDirty = Encoding.UTF8.GetBytes(messageDocumentNameChangedStr);
            }
            await m_socket.SendAsync(new ArraySegment<byte>(arrayMessageDocumentNameDirty, 0, arrayMessageDocumentNameDirty.Length), WebSocketMessageType.Text, true, m_cts.Token);
          }

          if (m_locationDirty)
          {
            byte[] arrayMessageLocationDirty;

            lock (m_dataLock)
            {
              m_locationDirty = false;
              MessageSetLocation messageSetLocation = new MessageSetLocation(m_placeName, m_latitude, m_longitude);
              var messageSetLocationStr = Newtonsoft.Json.JsonConvert.SerializeObject(messageSetLocation);
              arrayMessageLocationDirty = Encoding.UTF8.GetBytes(messageSetLocationStr);
            }
            await m_socket.SendAsync(new ArraySegment<byte>(arrayMessageLocationDirty, 0, arrayMessageLocationDirty.Length), WebSocketMessageType.Text, true, m_cts.Token);
          }
        }
        catch (OperationCanceledException)
        {
          m_running = RunStatus.Stopped;
          break;
        }
        catch (System.Exception exc)
        {
          DocUI.Application.Application.WriteJournalComment("LaunchFormIt unexpected exception when sending WebSocket messages: " + exc.TargetSite.Name + ": " + exc.Message, true);
          m_running = RunStatus.Stopped;
          break;
        }
      }  // while loop
    }

    private int getFormItPort(int processID)
    {
      string portFilePath = Path.GetTempPath() + "\\" + "FormIt_" + processID.ToString() + ".port";

      // Retry up to 10 minutes, which is how long FormIt.exe tries to connect to the WebSocket server
      bool foundPortFile = false;
      // 600000 ms / 100 ms gives 6000 existence checks.
      int waitMilliseconds = 10 * 60 * 1000;
      int waitRetryMilliseconds = 100;
      int numRetries = waitMilliseconds / waitRetryMilliseconds;
      for(int retry = 0; retry < numRetries; retry++)
      {
        if(File.Exists(portFilePath))
        {
          foundPortFile = true;
          break;
        }
        Thread.Sleep(100);
      }

      // Retry up to a second since writing the file may have been attempted but not written yet, 
      // but we don't want to go overboard in the case of user error.  This could occur when 
      // someone creates a port file named FormIt_12931489.port but FormIt's process id is 1023032 for example
      int fileReadTimeMilliseconds = 1000;
      int fileReadRetryMilliseconds = 100;
      // 1000 / 100 gives 10 read attempts. An IOException is retried except on the last attempt,
      // where it propagates to the caller. A FormatException from Parse is never retried.
      int fileReadRetries = fileReadTimeMilliseconds / fileReadRetryMilliseconds;

      int portNumber = 0;
      for(int fileReadRetry = 0; fileReadRetry < fileReadRetries && foundPortFile; fileReadRetry++)
      {
        try
        {
          string fileText = File.ReadAllText(portFilePath);
          // The port file is deleted once read, so each file is consumed only once.
          File.Delete(portFilePath);
          portNumber = Int32.Parse(fileText);
          // A port of 0 shows the connection error dialog on the UI thread and is returned as is.
          if(portNumber == 0)
          {
            MainDispatcher.BeginInvoke(actionTaskDialog,
              RFAToAXMAddon.Properties.StringResources.LaunchFormItMsgConnectionErrorTitle,
              RFAToAXMAddon.Properties.StringResources.LaunchFormItMsgConnectionErrorInstruction,
              RFAToAXMAddon.Properties.StringResources.LaunchFormItMsgConnectionErrorContent);
          }
          break;  // Break out like success
        }
        catch (System.IO.IOException) when (fileReadRetry < (fileReadRetries - 1))
        {
          // File might be locked, so just try a retry again
          Thread.Sleep(fileReadRetryMilliseconds);
        }
      }

      return portNumber;
    }
    
    public int GetFormItProcessId()
    {
      try
      {
        // GetProcessById throws ArgumentException when no such process is running, so an exited
        // FormIt yields -1.
        if ((m_running == RunStatus.Starting || m_running == RunStatus.Running) 
          && m_formItProcessId != -1 
          && System.Diagnostics.Process.GetProcessById(m_formItProcessId) != null)
        {
          return m_formItProcessId;
        }
        else
        {
          return -1;
        }
      }
      catch (ArgumentException)
      {
        // The process has already exited
        return -1;
      }
    }

  }
}
