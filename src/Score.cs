using UnityEngine;
using RacingGameKit;
/// <summary>
/// Holds no state or behaviour.
/// </summary>
public class Score : MonoBehaviour
{

	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
				
	}
}
