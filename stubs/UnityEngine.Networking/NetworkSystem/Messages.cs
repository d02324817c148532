// Stand-in for Unity's UNET UnityEngine.Networking.NetworkSystem messages: the connection handshake messages the
// stand-in's client and server exchange (ready, not ready, add player).
namespace UnityEngine.Networking.NetworkSystem
{
	public partial class ReadyMessage : MessageBase
	{
	}

	public partial class NotReadyMessage : MessageBase
	{
	}

	public partial class AddPlayerMessage : MessageBase
	{
		public short playerControllerId;

		public override void Deserialize(NetworkReader reader)
		{
			playerControllerId = reader.ReadInt16();
		}

		public override void Serialize(NetworkWriter writer)
		{
			writer.Write(playerControllerId);
		}
	}
}
