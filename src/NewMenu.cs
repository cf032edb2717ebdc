/*
 * Swaps the green and yellow target transforms back and forth every six seconds, using two
 * coroutines that each start the other, and counts how many times the menu has started.
 */
using UnityEngine;
using System.Collections;

public class NewMenu : MonoBehaviour
{
		/// <summary>
		/// Static, so the count is shared by all instances and survives scene reloads.
		/// </summary>
		public static int showedtimes = 0;
		public Transform g1;
		public Transform g2;
		public Transform y1;
		public Transform y2;
		Transform greenTarget;
		Transform yellowTarget;
		public GameObject greenBike;
		public GameObject yellowBike;

		void Start ()
		{
				greenTarget = g1;
				yellowTarget = y2;
				StartCoroutine ("ChangePoints");
				showedtimes++;
		}

		void Update ()
		{
		}

		IEnumerator ChangePoints ()
		{
		
				yield return new WaitForSeconds (6.0f);
				greenTarget = g2;
				yellowTarget = y1;
				StartCoroutine ("ChangePoints2");
		}

		IEnumerator ChangePoints2 ()
		{
				yield return new WaitForSeconds (6.0f);
				greenTarget = g1;
				yellowTarget = y2;
				StartCoroutine ("ChangePoints");
		}
}
