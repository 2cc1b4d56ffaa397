/*
 * Runs the end-of-run results window. OnEnable fills in the score, the cash and one line per
 * monster colour, each bonus being kills × coins per kill, rounded down. calcScore takes steps 0
 * to 5, where step 0 may show an interstitial ad and each later step adds one more bonus to the
 * displayed cash. skip jumps the animation to its end and runs step 5 directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class end_window : MonoBehaviour {
    public Text text1;
    public Text text2;
    public Text text3;
    public Text text4;
    public Text text5;
    public Text score;
    public Text cash;
    public float score1 =10;
    public float score2 =10;
    public float score3 =10;
    public float score4 =10;
    public float score5 =10;
    public AudioClip coins;
    public GameObject loadImage;
    public Waterfall waterfall;
    /// <summary>
    /// Keeps step 5 from banking more than once for this component's lifetime, even if both skip
    /// and another caller reach it.
    /// </summary>
    private bool banked;
    
	void OnEnable () {
        score.text = ""+ScoreManager.score;        
        cash.text = ""+ScoreManager.cash;

        // Example: score1 of 10 and 7 kills shows "+70 coins for killing 7 green monsters."
        text1.text = "+"+Mathf.FloorToInt(score1*ScoreManager.monster1) + " coins for killing " + ScoreManager.monster1 + " green monsters." ;
        text2.text = "+"+Mathf.FloorToInt(score2*ScoreManager.monster2) + " coins for killing " + ScoreManager.monster2 + " blue monsters." ;
        text3.text = "+"+Mathf.FloorToInt(score3*ScoreManager.monster3) + " coins for killing " + ScoreManager.monster3 + " yellow monsters." ;
        text4.text = "+"+Mathf.FloorToInt(score4*ScoreManager.monster4) + " coins for killing " + ScoreManager.monster4 + " purple monsters." ;
        text5.text = "+"+Mathf.FloorToInt(score5*ScoreManager.monster5) + " coins for killing " + ScoreManager.monster5 + " red monsters." ;
	}

	public void skip()
	{		

		// A normalized time of 1 starts the end_window state at its end, which skips the tally
		// animation.
		GetComponent<Animator>().Play("end_window",-1,1f);
        calcScore(5);
	}

    /// <summary>
    /// The level is a step of the tally animation. Steps 1 to 4 only update the displayed cash,
    /// while step 5 also banks the kill bonuses, once, however often it is called.
    /// </summary>
    public void calcScore(int level)
    {      
        if(level == 0)
        {
            // An interstitial shows only when Waterfall.skaitliukas is at least 2 and the ads pref
            // is 0 or below.
            if(Waterfall.skaitliukas>=2 && PlayerPrefs.GetInt("ads")<=0)
            {
                Waterfall.showInterstitial();
            }
        }

        else if(level == 1)
        {            
            // Each step recomputes all earlier bonuses, so with cash 50 and bonuses 70 and 30 the
            // display reads 120, then 150.
            cash.text = ""+(ScoreManager.cash + Mathf.FloorToInt(ScoreManager.monster1*score1));
            GetComponent<SoundPlay>().PlaySoundPitchCustom(coins,0.01f);
        } 
        else if(level == 2)
        {
            cash.text = ""+(ScoreManager.cash + Mathf.FloorToInt(ScoreManager.monster1*score1) + Mathf.FloorToInt(ScoreManager.monster2*score2));            
            GetComponent<SoundPlay>().PlaySoundPitchCustom(coins,0.01f);
        }
        else if(level == 3)
        {
            cash.text = ""+(ScoreManager.cash + Mathf.FloorToInt(ScoreManager.monster1*score1) + Mathf.FloorToInt(ScoreManager.monster2*score2) + Mathf.FloorToInt(ScoreManager.monster3*score3));            
            GetComponent<SoundPlay>().PlaySoundPitchCustom(coins,0.01f);
        }
        else if(level == 4)
        {
            cash.text = ""+(ScoreManager.cash + Mathf.FloorToInt(ScoreManager.monster1*score1) + Mathf.FloorToInt(ScoreManager.monster2*score2) + Mathf.FloorToInt(ScoreManager.monster3*score3) + Mathf.FloorToInt(ScoreManager.monster4*score4));            
            GetComponent<SoundPlay>().PlaySoundPitchCustom(coins,0.01f);
        }
        else if(level == 5)
        {
            cash.text = ""+(ScoreManager.cash + Mathf.FloorToInt(ScoreManager.monster1*score1) + Mathf.FloorToInt(ScoreManager.monster2*score2) + Mathf.FloorToInt(ScoreManager.monster3*score3) + Mathf.FloorToInt(ScoreManager.monster4*score4) + Mathf.FloorToInt(ScoreManager.monster5*score5));            
            GetComponent<SoundPlay>().PlaySoundPitchCustom(coins,0.01f);
            if(!banked)
            {
                banked = true;
                // PlayerHealth.Death has already banked ScoreManager.cash, so only the bonuses are
                // added here.
                PlayerPrefs.SetInt("bank", PlayerPrefs.GetInt("bank") + Mathf.FloorToInt(ScoreManager.monster1*score1)
                                            + Mathf.FloorToInt(ScoreManager.monster2*score2) + Mathf.FloorToInt(ScoreManager.monster3*score3) 
                                            + Mathf.FloorToInt(ScoreManager.monster4*score4) + Mathf.FloorToInt(ScoreManager.monster5*score5));
                PlayerPrefs.Save();
            }
        }        
    }
}
