using UnityEngine;
using UnityEngine.UI;
public class TotalCoinsUpdate : MonoBehaviour {

	public Text txt;
	// Use this for initialization
	void Start () {
		txt = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame so coin changes show at once.
		txt.text = string.Empty + GenericVariables.totalCoins;
	}
}
