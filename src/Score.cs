using UnityEngine;
using RacingGameKit;
/// <summary>
/// Holds no state or behaviour.
/// </summary>
public class Score : MonoBehaviour
{

		public Score ()
		{
		}
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
				
	}
}
