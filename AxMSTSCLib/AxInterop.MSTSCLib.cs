using System.Runtime.CompilerServices;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

namespace AxMSTSCLib
{
	// Summary:
	//     Raised when a data chunk has been received from a virtual channel.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnChannelReceivedData event.
	public delegate void IMsTscAxEvents_OnChannelReceivedDataEventHandler(object sender, IMsTscAxEvents_OnChannelReceivedDataEvent e);
	// Summary:
	//     Raised to allow the container to field a confirm prompt for warning about
	//     pending activities before closing the client connection.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnConfirmClose event.
	public delegate void IMsTscAxEvents_OnConfirmCloseEventHandler(object sender, IMsTscAxEvents_OnConfirmCloseEvent e);
	// Summary:
	//     Raised when the client losses the connection.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnDisconnected event.
	public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(object sender, IMsTscAxEvents_OnDisconnectedEvent e);
	// Summary:
	//     Raised when an error happens that causes a client connection termination.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnFatalError event.
	public delegate void IMsTscAxEvents_OnFatalErrorEventHandler(object sender, IMsTscAxEvents_OnFatalErrorEvent e);
	// Summary:
	//     Raised when the container is required to move the focus out.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnFocusReleased event.
	public delegate void IMsTscAxEvents_OnFocusReleasedEventHandler(object sender, IMsTscAxEvents_OnFocusReleasedEvent e);
	// Summary:
	//     Raised when a connection attempt failed, even after trying alternative settings.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnLogonError event.
	public delegate void IMsTscAxEvents_OnLogonErrorEventHandler(object sender, IMsTscAxEvents_OnLogonErrorEvent e);
	// Summary:
	//     Raised when the mouse input mode changes.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnMouseInputModeChanged event.
	public delegate void IMsTscAxEvents_OnMouseInputModeChangedEventHandler(object sender, IMsTscAxEvents_OnMouseInputModeChangedEvent e);
	// Summary:
	//     Notifies the ActiveX client site of specific events in the state of the network
	//     connection.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnNetworkStatusChanged event.
	public delegate void IMsTscAxEvents_OnNetworkStatusChangedEventHandler(object sender, IMsTscAxEvents_OnNetworkStatusChangedEvent e);
	// Summary:
	//     Notifies the ActiveX client site that the client has received the terminal
	//     server's public key.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnReceivedTSPublicKey event.
	public delegate void IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler(object sender, IMsTscAxEvents_OnReceivedTSPublicKeyEvent e);
	// Summary:
	//     Notifies the client site that the remote desktop size has changed.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnRemoteDesktopSizeChange event.
	public delegate void IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler(object sender, IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e);
	// Summary:
	//     Raised when a remote published application creates a remote window.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnRemoteProgramDisplayed event.
	public delegate void IMsTscAxEvents_OnRemoteProgramDisplayedEventHandler(object sender, IMsTscAxEvents_OnRemoteProgramDisplayedEvent e);
	// Summary:
	//     Raised when the client receives the launch result that is sent in response
	//     to a remote publish application launch request.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnRemoteProgramResult event.
	public delegate void IMsTscAxEvents_OnRemoteProgramResultEventHandler(object sender, IMsTscAxEvents_OnRemoteProgramResultEvent e);
	// Summary:
	//     Raised when a remote application window has changed its display state.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnRemoteWindowDisplayed event.
	public delegate void IMsTscAxEvents_OnRemoteWindowDisplayedEventHandler(object sender, IMsTscAxEvents_OnRemoteWindowDisplayedEvent e);
	// Summary:
	//     Raised when the client receives a service message.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnServiceMessageReceived event.
	public delegate void IMsTscAxEvents_OnServiceMessageReceivedEventHandler(object sender, IMsTscAxEvents_OnServiceMessageReceivedEvent e);
	// Summary:
	//     Raised when the client receives a user name from a Web Access server's Terminal
	//     Server user name services provider.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnUserNameAcquired event.
	public delegate void IMsTscAxEvents_OnUserNameAcquiredEventHandler(object sender, IMsTscAxEvents_OnUserNameAcquiredEvent e);
	// Summary:
	//     Raised when a warning needs to be delivered from the client to the ActiveX
	//     client's container.
	//
	// Parameters:
	//   sender:
	//     Specifies the object raising the event.
	//
	//   e:
	//     Specifies event data for the OnWarning event.
	public delegate void IMsTscAxEvents_OnWarningEventHandler(object sender, IMsTscAxEvents_OnWarningEvent e);



	// Summary:
	//     Represents a method that handles the OnAdminMessageReceived event.
	//
	// Parameters:
	//   sender:
	//     The source of the event.
	//
	//   e:
	//     The event data.
	public delegate void IRemoteDesktopClientEvents_OnAdminMessageReceivedEventHandler(object sender, IRemoteDesktopClientEvents_OnAdminMessageReceivedEvent e);
	// Summary:
	//     Represents a method that handles the OnAutoReconnecting event.
	//
	// Parameters:
	//   sender:
	//     The source of the event.
	//
	//   e:
	//     The event data.
	public delegate void IRemoteDesktopClientEvents_OnAutoReconnectingEventHandler(object sender, IRemoteDesktopClientEvents_OnAutoReconnectingEvent e);
	// Summary:
	//     Represents a method that handles the OnDisconnected event.
	//
	// Parameters:
	//   sender:
	//     The source of the event.
	//
	//   e:
	//     The event data.
	public delegate void IRemoteDesktopClientEvents_OnDisconnectedEventHandler(object sender, IRemoteDesktopClientEvents_OnDisconnectedEvent e);
	// Summary:
	//     Represents a method that handles the OnKeyCombinationPressed event.
	//
	// Parameters:
	//   sender:
	//     The source of the event.
	//
	//   e:
	//     The event data.
	public delegate void IRemoteDesktopClientEvents_OnKeyCombinationPressedEventHandler(object sender, IRemoteDesktopClientEvents_OnKeyCombinationPressedEvent e);
	// Summary:
	//     Represents a method that handles the OnNetworkStatusChanged event.
	//
	// Parameters:
	//   sender:
	//     The source of the event.
	//
	//   e:
	//     The event data.
	public delegate void IRemoteDesktopClientEvents_OnNetworkStatusChangedEventHandler(object sender, IRemoteDesktopClientEvents_OnNetworkStatusChangedEvent e);
	// Summary:
	//     Represents a method that handles the OnRemoteDesktopSizeChanged event.
	//
	// Parameters:
	//   sender:
	//     The source of the event.
	//
	//   e:
	//     The event data.
	public delegate void IRemoteDesktopClientEvents_OnRemoteDesktopSizeChangedEventHandler(object sender, IRemoteDesktopClientEvents_OnRemoteDesktopSizeChangedEvent e);
	// Summary:
	//     Represents a method that handles the OnStatusChanged event.
	//
	// Parameters:
	//   sender:
	//     The source of the event.
	//
	//   e:
	//     The event data.
	public delegate void IRemoteDesktopClientEvents_OnStatusChangedEventHandler(object sender, IRemoteDesktopClientEvents_OnStatusChangedEvent e);
	// Summary:
	//     Represents a method that handles the OnTouchPointerCursorMoved event.
	//
	// Parameters:
	//   sender:
	//     The source of the event.
	//
	//   e:
	//     The event data.
	public delegate void IRemoteDesktopClientEvents_OnTouchPointerCursorMovedEventHandler(object sender, IRemoteDesktopClientEvents_OnTouchPointerCursorMovedEvent e);

	public class IMsTscAxEvents_OnChannelReceivedDataEvent
	{
		public string chanName;
		public string data;

		public IMsTscAxEvents_OnChannelReceivedDataEvent(string chanName, string data)
		{
			this.chanName = chanName;
			this.data = data;
		}
	}

	public class IMsTscAxEvents_OnConfirmCloseEvent
	{
		public bool pfAllowClose;

		public IMsTscAxEvents_OnConfirmCloseEvent(bool pfAllowClose)
		{
			this.pfAllowClose = pfAllowClose;
		}
	}

	public class IMsTscAxEvents_OnDisconnectedEvent
	{
		public int discReason;

		public IMsTscAxEvents_OnDisconnectedEvent(int discReason)
		{
			this.discReason = discReason;
		}
	}

	public class IMsTscAxEvents_OnFatalErrorEvent
	{
		public int errorCode;

		public IMsTscAxEvents_OnFatalErrorEvent(int errorCode)
		{
			this.errorCode = errorCode;
		}
	}

	public class IMsTscAxEvents_OnFocusReleasedEvent
	{
		public int iDirection;

		public IMsTscAxEvents_OnFocusReleasedEvent(int iDirection)
		{
			this.iDirection = iDirection;
		}
	}

	public class IMsTscAxEvents_OnLogonErrorEvent
	{
		public int lError;

		public IMsTscAxEvents_OnLogonErrorEvent(int lError)
		{
			this.lError = lError;
		}
	}

	public class IMsTscAxEvents_OnMouseInputModeChangedEvent
	{
		public bool fMouseModeRelative;

		public IMsTscAxEvents_OnMouseInputModeChangedEvent(bool fMouseModeRelative)
		{
			this.fMouseModeRelative = fMouseModeRelative;
		}
	}

	public class IMsTscAxEvents_OnNetworkStatusChangedEvent
	{
		public uint qualityLevel;
		public int bandwidth;
		public int rtt;

		public IMsTscAxEvents_OnNetworkStatusChangedEvent(uint qualityLevel, int bandwidth, int rtt)
		{
			this.qualityLevel = qualityLevel;
			this.bandwidth = bandwidth;
			this.rtt = rtt;
		}
	}

	public class IMsTscAxEvents_OnReceivedTSPublicKeyEvent
	{
		public string publicKey;
		public bool pfContinueLogon;

		public IMsTscAxEvents_OnReceivedTSPublicKeyEvent(string publicKey, bool pfContinueLogon)
		{
			this.publicKey = publicKey;
			this.pfContinueLogon = pfContinueLogon;
		}
	}

	public class IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent
	{
		public int width;
		public int height;

		public IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class IMsTscAxEvents_OnRemoteProgramDisplayedEvent
	{
		public bool vbDisplayed;
		public uint uDisplayInformation;

		public IMsTscAxEvents_OnRemoteProgramDisplayedEvent(bool vbDisplayed, uint uDisplayInformation)
		{
			this.vbDisplayed = vbDisplayed;
			this.uDisplayInformation = uDisplayInformation;
		}
	}

	public class IMsTscAxEvents_OnRemoteProgramResultEvent
	{
		public string bstrRemoteProgram;
		public int lError;
		public bool vbIsExecutable;

		public IMsTscAxEvents_OnRemoteProgramResultEvent(string bstrRemoteProgram, int lError, bool vbIsExecutable)
		{
			this.bstrRemoteProgram = bstrRemoteProgram;
			this.lError = lError;
			this.vbIsExecutable = vbIsExecutable;
		}
	}

	public class IMsTscAxEvents_OnRemoteWindowDisplayedEvent
	{
		public bool vbDisplayed;
		public IntPtr hwnd;
		public int windowAttribute;

		public IMsTscAxEvents_OnRemoteWindowDisplayedEvent(bool vbDisplayed, IntPtr hwnd, int windowAttribute)
		{
			this.vbDisplayed = vbDisplayed;
			this.hwnd = hwnd;
			this.windowAttribute = windowAttribute;
		}
	}

	public class IMsTscAxEvents_OnServiceMessageReceivedEvent
	{
		public string serviceMessage;

		public IMsTscAxEvents_OnServiceMessageReceivedEvent(string serviceMessage)
		{
			this.serviceMessage = serviceMessage;
		}
	}

	public class IMsTscAxEvents_OnUserNameAcquiredEvent
	{
		public string bstrUserName;

		public IMsTscAxEvents_OnUserNameAcquiredEvent(string bstrUserName)
		{
			this.bstrUserName = bstrUserName;
		}
	}

	public class IMsTscAxEvents_OnWarningEvent
	{
		public int warningCode;

		public IMsTscAxEvents_OnWarningEvent(int warningCode)
		{
			this.warningCode = warningCode;
		}
	}

	public class IRemoteDesktopClientEvents_OnAdminMessageReceivedEvent
	{
		public string adminMessage;

		public IRemoteDesktopClientEvents_OnAdminMessageReceivedEvent(string adminMessage)
		{
			this.adminMessage = adminMessage;
		}
	}

	public class IRemoteDesktopClientEvents_OnAutoReconnectingEvent
	{
		public int disconnectReason;
		public int ExtendedDisconnectReason;
		public string disconnectErrorMessage;
		public bool networkAvailable;
		public int attemptCount;
		public int maxAttemptCount;

		public IRemoteDesktopClientEvents_OnAutoReconnectingEvent(int disconnectReason, int ExtendedDisconnectReason, string disconnectErrorMessage, bool networkAvailable, int attemptCount, int maxAttemptCount)
		{
			this.disconnectReason = disconnectReason;
			this.ExtendedDisconnectReason = ExtendedDisconnectReason;
			this.disconnectErrorMessage = disconnectErrorMessage;
			this.networkAvailable = networkAvailable;
			this.attemptCount = attemptCount;
			this.maxAttemptCount = maxAttemptCount;
		}
	}

	public class IRemoteDesktopClientEvents_OnDisconnectedEvent
	{
		public int disconnectReason;
		public int ExtendedDisconnectReason;
		public string disconnectErrorMessage;

		public IRemoteDesktopClientEvents_OnDisconnectedEvent(int disconnectReason, int ExtendedDisconnectReason, string disconnectErrorMessage)
		{
			this.disconnectReason = disconnectReason;
			this.ExtendedDisconnectReason = ExtendedDisconnectReason;
			this.disconnectErrorMessage = disconnectErrorMessage;
		}
	}

	public class IRemoteDesktopClientEvents_OnKeyCombinationPressedEvent
	{
		public int keyCombination;

		public IRemoteDesktopClientEvents_OnKeyCombinationPressedEvent(int keyCombination)
		{
			this.keyCombination = keyCombination;
		}
	}

	public class IRemoteDesktopClientEvents_OnNetworkStatusChangedEvent
	{
		public uint qualityLevel;
		public int bandwidth;
		public int rtt;

		public IRemoteDesktopClientEvents_OnNetworkStatusChangedEvent(uint qualityLevel, int bandwidth, int rtt)
		{
			this.qualityLevel = qualityLevel;
			this.bandwidth = bandwidth;
			this.rtt = rtt;
		}
	}

	public class IRemoteDesktopClientEvents_OnRemoteDesktopSizeChangedEvent
	{
		public int width;
		public int height;

		public IRemoteDesktopClientEvents_OnRemoteDesktopSizeChangedEvent(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class IRemoteDesktopClientEvents_OnStatusChangedEvent
	{
		public int statusCode;
		public string statusMessage;

		public IRemoteDesktopClientEvents_OnStatusChangedEvent(int statusCode, string statusMessage)
		{
			this.statusCode = statusCode;
			this.statusMessage = statusMessage;
		}
	}

	public class IRemoteDesktopClientEvents_OnTouchPointerCursorMovedEvent
	{
		public int x;
		public int y;

		public IRemoteDesktopClientEvents_OnTouchPointerCursorMovedEvent(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
