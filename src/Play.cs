/*
 * Button handler that loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class Play : MonoBehaviour {

	public void play(){
		SceneManager.LoadScene (1);
	}
}
