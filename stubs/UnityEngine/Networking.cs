// Stand-in for Unity's legacy networking: never connected; RPCs go nowhere.
namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }

	public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5, All = 2, AllBuffered = 6 }

	public struct NetworkPlayer
	{
		public override string ToString() { return "0"; }
	}

	public static class Network
	{
		public static NetworkPeerType peerType { get { return NetworkPeerType.Disconnected; } }
	}

	public sealed class NetworkView : Behaviour
	{
		/// <summary>
		/// Sends nothing and ignores every argument, unlike Unity, which calls the named method on
		/// the peers chosen by mode.
		/// </summary>
		public void RPC(string name, RPCMode mode, params object[] args) { }
	}
}
