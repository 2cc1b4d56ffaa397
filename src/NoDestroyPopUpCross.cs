/*
 * Keeps the first instance alive across scene loads through a static reference; any later
 * duplicate destroys its own game object.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoDestroyPopUpCross : MonoBehaviour
{
	public static NoDestroyPopUpCross Instance
	{
		get
		{
			return instance;
		}
	}
	
	private static NoDestroyPopUpCross instance;
	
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
