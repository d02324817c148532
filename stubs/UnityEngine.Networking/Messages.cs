// Stand-in for Unity's UNET message plumbing (NetworkMessage, NetworkMessageDelegate, MessageBase, MsgType): one
// received message handed to the handler registered for its type.
namespace UnityEngine.Networking
{
	public delegate void NetworkMessageDelegate(NetworkMessage netMsg);

	public partial class NetworkMessage
	{
		public short msgType;
		public NetworkConnection conn;
		public NetworkReader reader;
		public int channelId;

		public TMsg ReadMessage<TMsg>() where TMsg : MessageBase, new()
		{
			return reader.ReadMessage<TMsg>();
		}
	}

	/// <summary>A message with its own fields, written and read by the message itself.</summary>
	public abstract partial class MessageBase
	{
		public virtual void Deserialize(NetworkReader reader)
		{
		}

		public virtual void Serialize(NetworkWriter writer)
		{
		}
	}

	/// <summary>The message type numbers. The game writes 5 (Command) and 2 (Rpc/TargetRpc) by hand.</summary>
	public partial class MsgType
	{
		public const short Rpc = 2;
		public const short Command = 5;
		public const short Connect = 32;
		public const short Disconnect = 33;
		public const short Ready = 35;
		public const short NotReady = 36;
		public const short AddPlayer = 37;
	}
}
