/*
 * Blinks a UI Text: the text shows for blinkSpeed seconds, is blank for as long again, and then
 * the timer restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Low : MonoBehaviour
{
    public float blinkSpeed;
    public string textToBlink;
    private float timer;

    void Update()
    {
        timer += Time.deltaTime;

        if (timer > blinkSpeed)
        {
            GetComponent<Text>().text = "";
        }
        else
        {
            GetComponent<Text>().text = textToBlink;
        }
        // Example with blinkSpeed 0.5: the text shows from 0 to 0.5 s, is blank from 0.5 to 1 s,
        // and the timer resets past 1 s.
        if (timer > 2 * blinkSpeed)
            timer = 0;
    }
}
