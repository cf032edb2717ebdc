using UnityEngine;
using System.Collections;

/// <summary>
/// Swaps the green and yellow targets every six seconds by two coroutines that restart each other
/// endlessly.
/// </summary>
public class NewMenu : MonoBehaviour
{
		/// <summary>
		/// Static, so the count survives scene reloads and counts every time the menu starts.
		/// </summary>
		public static int showedtimes = 0;
		public Transform g1;
		public Transform g2;
		public Transform y1;
		public Transform y2;
		Transform Gobject;
		Transform Yobject;
		public GameObject greenBike;
		public GameObject yellowBike;

		void Start ()
		{
				Gobject = g1;
				Yobject = y2;
				StartCoroutine ("ChangePoints");
				showedtimes++;
		}

		void Update ()
		{
		}

		IEnumerator ChangePoints ()
		{
		
				yield return new WaitForSeconds (6.0f);
				Gobject = g2;
				Yobject = y1;
				StartCoroutine ("ChangePoints2");
		}

		IEnumerator ChangePoints2 ()
		{
				yield return new WaitForSeconds (6.0f);
				Gobject = g1;
				Yobject = y2;
				StartCoroutine ("ChangePoints");
		}
}
