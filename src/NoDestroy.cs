/*
 * Keeps the first instance alive across scene loads; a later duplicate reactivates the kept object
 * and then destroys its own game object.
 */
using UnityEngine;

public class NoDestroy : MonoBehaviour
{
	public static NoDestroy Instance
	{
		get
		{
			return instance;
		}
	}
	
	private static NoDestroy instance;
	
	void Awake()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			if (instance != this)
			{
				instance.gameObject.SetActive(true);
				Destroy(gameObject);
		}
	}
	}
	
}
