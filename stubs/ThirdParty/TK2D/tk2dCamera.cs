// Stand-in for 2D Toolkit's tk2dCamera: the pixel-perfect camera rig; ScreenCamera is the Unity camera on it.
using UnityEngine;

public partial class tk2dCamera : MonoBehaviour
{
	public Camera ScreenCamera
	{
		get { return GetComponent<Camera>(); }
	}
}
