/*
 * Each time the HUD is enabled, shows enemy messages, hides touch controls and refills both health
 * sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDEnabler : MonoBehaviour {
    public Slider HpSlider1, HpSlider2;

    void OnEnable ()
    {
        UIManager.Instance.UserEnemyMessages.SetActive(true);

        UIManager.Instance.TouchControls.SetActive(false);

        HpSlider1.value = 1;
        HpSlider2.value = 1;

        Invoke("off",1f);
	}

    void off() {
    }
    // Update is called once per frame
    void Update () {
	
	}
}
