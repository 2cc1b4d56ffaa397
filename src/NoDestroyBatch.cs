/*
 * Keeps the first instance alive across scene loads through a static reference and destroys the
 * game object of any later duplicate.
 */
using UnityEngine;

public class NoDestroyBatch : MonoBehaviour
{
	public static NoDestroyBatch Instance
	{
		get
		{
			return instance;
		}
	}
	
	private static NoDestroyBatch instance;
	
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
