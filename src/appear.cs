/*
 * Shows endWindow 1.25 seconds after coroutine() is called; PlayerHealth.Death calls it when the
 * run ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class appear : MonoBehaviour
{
	public GameObject endWindow;
	
	public void coroutine()
	{
		StartCoroutine("endW");
	}

	IEnumerator endW()
	{ 
		yield return new WaitForSeconds(1.25f);
		endWindow.SetActive(true);

	}
}
