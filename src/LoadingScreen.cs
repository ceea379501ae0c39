/*
 * On each enable, resets the image fill to zero and raises it by 0.1 every 0.3 seconds until it
 * reads full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LoadingScreen : MonoBehaviour {

    public Image img;

    void OnEnable()
    {
        img.fillAmount = 0;
        StartCoroutine(spin());
    }

    IEnumerator spin()
    {
        while (img.fillAmount != 1f)
        {
            yield return new WaitForSeconds(0.3f);
            img.fillAmount += 0.1f;
        }
    }
}
