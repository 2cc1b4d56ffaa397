/*
 * Keeps the first instance across scene loads in a static reference; any later duplicate destroys
 * its own game object.
 */
using UnityEngine;

public class NoDestroyCB : MonoBehaviour
{
	public static NoDestroyCB Instance
	{
		get
		{
			return instance;
		}
	}
	
	private static NoDestroyCB instance;
	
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
				Destroy(gameObject);
		}
	}
	}
	
}
