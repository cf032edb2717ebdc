/*
 * Draws a full-screen background and level buttons with immediate-mode GUI, and loads the named
 * scene on a click. The Level2 and Level3 buttons appear only when the previous level's completion
 * flag is set. Update keeps polling for a Rank object, sends it FromMenu and destroys it shortly
 * after. CheckLevel stores a string in tmp, and Mylevel copies tmp into level.
 */
using UnityEngine;
using System.Collections;

public class testmenu : MonoBehaviour {
	public string level1;
	public string level2;
	public string level3;
	public string level4;
	public string level5;
	public string level6;
	public Texture t1;
	public bool level1completed;
	public bool level2completed;
	private GameObject rank;
	public string tmp;
	public string level;
	private void Awake()
	{

	}

	private IEnumerator Check(){
		rank=GameObject.Find("Rank");
		if(rank!=null)
		{
			rank.gameObject.SendMessage("FromMenu");
			// Destruction is put off by 0.2 seconds after FromMenu is sent.
			yield return new WaitForSeconds(0.2f);
			Destroy(rank.gameObject);
		}
	}



	void OnGUI(){

		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),t1);
			// The buttons step down by 75 pixels, from 125 above the screen's middle to 175 below
			// it, each a quarter of the screen wide and a twelfth of it high.
			if(GUI.Button(new Rect(Screen.width/3, Screen.height/2-125, Screen.width/4, Screen.height/12),"Level1"))
		{
			Application.LoadLevel(level1);
		}
		if(level1completed){
			if(GUI.Button(new Rect(Screen.width/3,Screen.height/2-50,Screen.width/4,Screen.height/12),"Level2"))
			{
				Application.LoadLevel(level2);
			}
		}

		if(level2completed){
			if(GUI.Button(new Rect(Screen.width/3,Screen.height/2+25,Screen.width/4,Screen.height/12),"Level3"))
			{
				Application.LoadLevel(level3);
			}
		}
		if(GUI.Button(new Rect(Screen.width/3,Screen.height/2+100,Screen.width/4,Screen.height/12),"Level4"))
		{
			Application.LoadLevel(level4);
		}
		if(GUI.Button(new Rect(Screen.width/3,Screen.height/2+175,Screen.width/4,Screen.height/12),"Level5"))
		{
			Application.LoadLevel(level5);
		}
	}
	void Update ()
	{
		// Check runs as a coroutine; none starts while a found Rank waits to be destroyed.
		if(rank==null)
			StartCoroutine("Check");
	}
	private void CheckLevel(string str)
	{
		tmp=str;
	}
	private void Mylevel()
	{
		level=tmp;
	}
}
