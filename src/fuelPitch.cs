/*
 * Enabled by PlayerFuel when fuel runs out, this eases the fuel sound's pitch toward 1 and its
 * volume toward 0 by 5% of the gap each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class fuelPitch : MonoBehaviour
{
    public AudioSource fuel;

    void Update () {
        fuel.pitch = Mathf.Lerp(fuel.pitch, 1f , 0.05f);
        fuel.volume =  Mathf.Lerp(fuel.volume, 0f , 0.05f);
    }
}
