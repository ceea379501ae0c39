using UnityEngine;

/// <summary>
/// Loads the "GamePlay" scene from a button.
/// </summary>
public class MenusManager : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnClick_GamePlay()
	{
		Application.LoadLevel ("GamePlay");
	}
}
