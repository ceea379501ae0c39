/*
 * Four seconds after start, empties this object's Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearTextAfter : MonoBehaviour {

	void Start () {
        Invoke("clearAfter", 4);
	}
	
    void clearAfter()
    {
        GetComponent<Text>().text = string.Empty;
    }

}
