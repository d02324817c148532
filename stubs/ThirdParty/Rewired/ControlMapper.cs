// Stand-in for Rewired's ControlMapper (Rewired.UI.ControlMapper): the in-game remapping window. Only whether it
// is open is kept; no window is shown.
using UnityEngine;

namespace Rewired.UI.ControlMapper
{
	public partial class ControlMapper : MonoBehaviour
	{
		bool open;

		public bool isOpen
		{
			get { return open; }
		}

		public void Open()
		{
			open = true;
		}

		// save: keep the changed mapping; there is none to keep here.
		public void Close(bool save)
		{
			open = false;
		}
	}
}
