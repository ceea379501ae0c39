using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Closes the popup by destroying the go object.
/// </summary>
public class PopupManager : MonoBehaviour
{
	public Text txt;
	public GameObject go;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void onClickDestroy(){

		Destroy (go);
	}
}
