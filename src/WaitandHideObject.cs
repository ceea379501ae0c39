/*
 * Same delayed hide as WaitandHide, but it hides loadingscreeenRough instead and does not show the
 * HUD; the banner is hidden when the match flag is 1.
 */
using UnityEngine;

public class WaitandHideObject : MonoBehaviour {
	public float sec = 1.2f;
	// Use this for initialization
	void OnEnable () {
		Invoke ("hide", sec);
	}
	void hide(){
		GenericSingletonClass<UIManager>.Instance.loadingscreeenRough.SetActive (false);
		if (AdConstants.shouldBannerShowInMatch == 1) {
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().HideBannerAd ();
		}

	}

}
