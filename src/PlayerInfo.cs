/*
 * Serializable data for one selectable character; the constructor sets text fields to empty
 * strings and numbers to zero.
 */
using UnityEngine;

[System.Serializable]
public class PlayerInfo {


	public string name;
	public int stars;
	public float price;
	public bool locked;
	//Put Your region here
	public string region;

	public PlayerInfo(){
		name = string.Empty;
		stars = 0;
		price = 0;
		region = string.Empty;
	}
}
