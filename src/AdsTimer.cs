using UnityEngine;

/// <summary>
/// Enabled by Waterfall.showInterstitial after an ad; while enabled no interstitial shows, and it
/// disables itself after interval seconds.
/// </summary>
public class AdsTimer : MonoBehaviour {
	public float timer;
	public float interval = 60f;

	void Update () {
		timer += Time.deltaTime;
		if (timer >= interval) {
			enabled = false;
		}
	}
}
