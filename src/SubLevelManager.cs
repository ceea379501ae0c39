using UnityEngine;

/// <summary>
/// Holds the arena's display characters; the end screen hides the first 8.
/// </summary>
public class SubLevelManager : MonoBehaviour {

	public GameObject[] displayercharacters;
}
