using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static int score;        // The player's score.
	public static int cash;
	public static int monster1;
	public static int monster2;
	public static int monster3;
	public static int monster4;
	public static int monster5;
	public static int petrol;
	public Text cashText;
    Text text;                      // Reference to the Text component.
    
    /// <summary>
    /// These counters are static and outlive scenes, so each Awake resets them for a new run.
    /// </summary>
    void Awake ()
    {
        // Set up the reference.
        text = GetComponent <Text> ();

		petrol = 0;
        // Reset the score.
		score = 0;
		cash = 0;

		monster1 = 0;
		monster2 = 0;
		monster3 = 0;
		monster4 = 0;
		monster5 = 0;
    }
    
    
    /// <summary>
    /// Both texts are rebuilt every frame from the static counters.
    /// </summary>
    void Update ()
    {
        // Set the displayed text to be the score value.
	
	   text.text = string.Empty + score;
	   
	   cashText.text = string.Empty + cash;
    }

}
