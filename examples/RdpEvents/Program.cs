using AxMSTSCLib;

namespace RdpEvents
{
	// A host of the Remote Desktop control's events: it subscribes a handler of each of two event
	// types and raises them with the data given on the command line.
	// Usage: RdpEvents <discReason> <statusCode> <statusMessage>
	class Program
	{
		static event IMsTscAxEvents_OnDisconnectedEventHandler? OnDisconnected;
		static event IRemoteDesktopClientEvents_OnStatusChangedEventHandler? OnStatusChanged;

		static void Main(string[] args)
		{
			OnDisconnected += (sender, e) => Console.WriteLine("OnDisconnected: discReason " + e.discReason);
			OnStatusChanged += (sender, e) => Console.WriteLine("OnStatusChanged: statusCode " + e.statusCode + ", statusMessage " + e.statusMessage);

			OnDisconnected?.Invoke("RdpEvents", new IMsTscAxEvents_OnDisconnectedEvent(int.Parse(args[0])));
			OnStatusChanged?.Invoke("RdpEvents", new IRemoteDesktopClientEvents_OnStatusChangedEvent(int.Parse(args[1]), args[2]));
		}
	}
}
