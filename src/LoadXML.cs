using UnityEngine;

public class LoadXML : MonoBehaviour {

	/// <summary>
	/// True on a phone, where the Play Games services run.
	/// </summary>
	public static bool ForMobile {
		get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
	}
}
