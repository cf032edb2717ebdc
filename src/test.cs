/*
 * Holds a reference to one GameObject, with empty Start and Update.
 */
using UnityEngine;

public class test : MonoBehaviour {
public GameObject racem;
	void Start () {
	
	}
	
	void Update () {
	
	}
}
