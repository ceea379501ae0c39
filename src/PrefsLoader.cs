using UnityEngine;

public class PrefsLoader : MonoBehaviour {
	// Use this for initialization
	void  Awake() {
		GenericVariables.loadDataFromPrefs ();

	}
}
