/*
 * sec seconds after each enable (1.2 by default), shows the HUD, hides the loading screen and,
 * when the banner-in-match flag is 1, hides the banner ad.
 */
using UnityEngine;

public class WaitandHide : MonoBehaviour {
	public float sec = 1.2f;
	// Use this for initialization
	void OnEnable () {
		Invoke ("hide", sec);
	}
	void hide(){
		GenericSingletonClass<UIManager>.Instance.ShowMenu("HUD");
		GenericSingletonClass<UIManager>.Instance.loadingscreeen.SetActive (false);
		if (AdConstants.shouldBannerShowInMatch == 1) {
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().HideBannerAd ();
		}

	}

}
