/*
 * Types a dialogue line into its Text one character at a time, with a frame plus letterPause per
 * character, waits 1–2 s, then picks the next line and starts again for as long as the object is
 * active. isEnemy 0 reads enemy lines and 1 reads player lines from set p (1–3); any other value
 * keeps message as set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TextTyper : MonoBehaviour {


	public AudioClip typeSound1;
	public AudioClip typeSound2;

	public string message; 


	private Text textComp;

	public float letterPause = 0.2F;


	public int eindex;
	public int pindex;
	public int isEnemy = 2;
	public int p = 1;



	void OnEnable(){
		StartTyper ();

	}

	void StartTyper(){
		textComp = GetComponent<Text>();
		if (isEnemy == 0) {
			// Modulo 5 keeps the index inside the five-entry arrays; for example, eindex 7 reads
			// entry 2 and then becomes 3.
			eindex = eindex % 5;
			if (p == 1) {
				message = ScreenMessages.enemyDialogs1 [eindex];
			} else if (p == 2) {
				message = ScreenMessages.enemyDialogs2 [eindex];
			} else if (p == 3) {
				message = ScreenMessages.enemyDialogs3 [eindex];
			}
			eindex++;
		}
		else if(isEnemy == 1){
			pindex = pindex % 5;
			if (p == 1) {
				message = ScreenMessages.playerDialogs1 [pindex];
			} else if (p == 2) {
				message = ScreenMessages.playerDialogs2 [pindex];
			} else if (p == 3) {
				message = ScreenMessages.playerDialogs3 [pindex];
			}
			pindex++;
		}
		textComp.text = string.Empty;

		StartCoroutine ("TypeText");
	}

	IEnumerator TypeText (){
		foreach (char letter in message.ToCharArray ()) {
			textComp.text += letter;

			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}

		yield return new WaitForSeconds (Random.Range(1f,2f));
		StartTyper ();
	}

}
