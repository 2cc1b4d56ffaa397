/*
 * Keeps the first instance across scene loads and hides it at once; any later duplicate destroys
 * its own game object while the kept one stays hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoDestroyPopUp : MonoBehaviour
{
	public static NoDestroyPopUp Instance
	{
		get
		{
			return instance;
		}
	}
	
	private static NoDestroyPopUp instance;
	
	void Awake()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
			gameObject.SetActive(false);
		}
		else
		{
			if (instance != this)
			{
				Destroy(gameObject);
		}
	}
}
	
}
