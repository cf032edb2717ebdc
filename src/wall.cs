/*
 * Checks colliding objects for the Player tag, then does nothing further.
 */
using UnityEngine;

public class wall : MonoBehaviour {
	
	private void Awake()
	{

	}
	private void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="Player")
		{
		}
	}
}
