/*
 * Fades a UI Text in while fade is true and out otherwise, changing only alpha with one Lerp step
 * per frame. Setting fade from outside starts a fade-in; once alpha passes 0.99 the flag clears
 * itself and the text fades back out.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaveTextFade : MonoBehaviour {
    public bool fade;
    public float fadeSpeed;
    
    // Update is called once per frame
    void Update ()
    {
        if(fade)
        {
            // Each frame alpha closes fadeSpeed × deltaTime of the gap, e.g. 2 × 0.02 = 4%.
            GetComponent<Text>().color = new Color(GetComponent<Text>().color.r,GetComponent<Text>().color.g,GetComponent<Text>().color.b, Mathf.Lerp(GetComponent<Text>().color.a,1f,fadeSpeed*Time.deltaTime));
            if(GetComponent<Text>().color.a>0.99f)
            {
				fade = false;
			}
        }
        else
        {
            GetComponent<Text>().color = new Color(GetComponent<Text>().color.r,GetComponent<Text>().color.g,GetComponent<Text>().color.b, Mathf.Lerp(GetComponent<Text>().color.a,0f,fadeSpeed*Time.deltaTime));
            
        }

    }
}
