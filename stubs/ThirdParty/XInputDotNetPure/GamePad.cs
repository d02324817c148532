// Stand-in for XInputDotNetPure (XInput gamepads): no pad is attached, so every pad reads as disconnected and
// vibration goes nowhere.
namespace XInputDotNetPure
{
	public enum PlayerIndex
	{
		One = 0,
		Two = 1,
		Three = 2,
		Four = 3
	}

	public partial struct GamePadState
	{
		public bool IsConnected;
	}

	public static partial class GamePad
	{
		public static GamePadState GetState(PlayerIndex playerIndex)
		{
			return new GamePadState();
		}

		// Sets the pad's rumble motors; there is no pad.
		public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
		{
		}
	}
}
