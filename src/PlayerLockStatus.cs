/*
 * On each enable, shows lock image i when UIManager's playerInfoList entry i is locked and hides
 * it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerLockStatus : MonoBehaviour {

	public Image[] img;
	// Use this for initialization
	void OnEnable () {
	
		UpdateStatus ();
	}

	public void UpdateStatus(){
		// The loop stops at Count-1, so the image for the last list entry is never updated.
		for (int i = 0; i < GenericSingletonClass<UIManager>.Instance.playerInfoList.Count-1; i++) {
			if (img [i] != null) {
				if (GenericSingletonClass<UIManager>.Instance.playerInfoList[i].locked ) {
					img[i].enabled = true;
				} else {
					img[i].enabled = false;
				}
			}
		}
	}
}
