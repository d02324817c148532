// Stand-in for Rewired's controllers (Controller, Keyboard, Mouse, Joystick, ControllerType): plain descriptions
// of the devices; the stand-in reads none of them.
namespace Rewired
{
	public enum ControllerType
	{
		Keyboard = 0,
		Mouse = 1,
		Joystick = 2,
		Custom = 20
	}

	public partial class Controller
	{
		public int id { get; private set; }

		public string name { get; private set; }

		public ControllerType type { get; private set; }

		public bool isConnected { get; internal set; }

		public bool enabled = true;

		internal Controller(int id, string name, ControllerType type)
		{
			this.id = id;
			this.name = name;
			this.type = type;
			isConnected = true;
		}
	}

	public partial class Keyboard : Controller
	{
		internal Keyboard() : base(0, "Keyboard", ControllerType.Keyboard)
		{
		}
	}

	public partial class Mouse : Controller
	{
		internal Mouse() : base(0, "Mouse", ControllerType.Mouse)
		{
		}
	}

	public partial class Joystick : Controller
	{
		internal Joystick(int id, string name) : base(id, name, ControllerType.Joystick)
		{
		}
	}
}
