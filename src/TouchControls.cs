/*
 * On each enable, refills the btn2 image and makes the three dead-combat buttons interactable
 * again, so the controls start each activation ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchControls : MonoBehaviour
{
	public Button btn;
	public Image btn2;


    void OnEnable()
    {
        btn2.fillAmount = 1;
        
        UIManager.Instance.DeadCombat1Btn.GetComponent<Button>().interactable = true;
        UIManager.Instance.DeadCombat2Btn.GetComponent<Button>().interactable = true;
        UIManager.Instance.DeadCombat3Btn.GetComponent<Button>().interactable = true;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
