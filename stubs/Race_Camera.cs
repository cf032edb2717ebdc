// Stand-in for the racing kit's Race_Camera, not the kit itself: a plain component whose target
// and settings the scripts set; no camera follows anything.
using UnityEngine;

namespace RacingGameKit
{
	public class Race_Camera : MonoBehaviour
	{
		public class CameraSettings
		{
			public float RotationDamping;
			public override string ToString() { return "RotationDamping " + RotationDamping; }
		}

		public class FOVSettings
		{
			public bool Enabled;
			public override string ToString() { return "Enabled " + Enabled; }
		}

		public Transform target;
		public CameraSettings GameCameraSettings = new CameraSettings();
		public FOVSettings DynamicFOVSettings = new FOVSettings();
	}
}
