/*
 * Pre-fight dialogue panel: while shown, it hides the touch controls and shows the current enemy's
 * avatar with the line from txt chosen by the static termCount. After MenuDisplayTime it runs an
 * eased tween of its RectTransform. Its button plays the fight sound, restores the touch controls,
 * closes the panel and switches every enemy's AI on. It also holds the static dialogue arrays that
 * TextTyper cycles through.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ScreenMessages : MonoBehaviour {
	

	public string[] txt;


	public Text referenceText;
	public Image img;
	private InputManager inputmanager;

	/// <summary>
	/// Seconds the panel is shown before HideMenu starts its tween.
	/// </summary>
	public float MenuDisplayTime = 7.0F;
	public float LerpTime = 2F;

	public bool DestroyOnFinish = true;

	/// <summary>
	/// TextTyper reads these lines by index modulo 5, so each array needs at least five entries.
	/// </summary>
	public static string[] playerDialogs1 = {"Hey Man, You should be here.",  "Wrestling is beyond your skills.", "You new not defeat my lads.", "Keep distant your dust.", "Okay So Lets Meet my boys wrath."};
	public static string[] enemyDialogs1 = {"Aye Listen. They ignored me.", "They have fear I will be Next Champion.",  "Come On. I will not leave from here.", "This manager and its boys called its death.", "You have no choice."};

	public static string[] playerDialogs2 = { "Man, Are you Serious", "Have you watched me?", "No No No. Me a wrath on you.", "Hell what you saying.", "Oh Come on. Dude Lets See." };
	public static string[] enemyDialogs2 = { "Opps. You twisted.", "They have fear I will be Next Champion.",  "Come On. I will not leave from here.", "This manager and its boys called its death.", "You have no choice. hmm"};


	public static string[] playerDialogs3 = {"Hey Man, You should be here.",  "Wrestling is beyond your skills.", "You new not defeat my lads.", "Keep distant your dust.", "Okay So Lets Meet my boys wrath."};
	public static string[] enemyDialogs3 = {"Hay Buddy! they ignored me.", "They have fear I will be Next Champion.",  "Come On. I will not leave from here.", "This manager and its boys called its death.", "You have no choice."};

	public static int termCount = 0;
	void Awake(){

		if (termCount == 0) {
			GenericSingletonClass<UIManager> .Instance.TouchControls.SetActive (false);
		} 
		GenericSingletonClass<UIManager> .Instance.TouchControls.SetActive (false); 
		// termCount must be a valid index into txt; it is static, shared by all instances, and
		// reset to 0 when a match starts from the versus menu.
		referenceText.text = txt [termCount];
		img.sprite = GenericSingletonClass<UIManager> .Instance.playersAvatars [GenericVariables.currentSelectedEnemy];

	}

	void OnEnable(){


		if (termCount == 0) {
			GenericSingletonClass<UIManager> .Instance.TouchControls.SetActive (false);
		} 
		GenericSingletonClass<UIManager> .Instance.TouchControls.SetActive (false);
		// On re-enable only the avatar is refreshed; referenceText keeps the text that Awake set.
		img.sprite = GenericSingletonClass<UIManager> .Instance.playersAvatars [GenericVariables.currentSelectedEnemy];

		inputmanager = FindObjectOfType<InputManager>();

		StartCoroutine (HideMenu (MenuDisplayTime));
	}
	// Use this for initialization
	void Start () {

		
	}

	public void click(){
		FindObjectOfType<BeatEmUpTemplate.AudioPlayer>().playSFX("fight");
		GenericSingletonClass<UIManager> .Instance.TouchControls.SetActive (true);
		gameObject.SetActive (false);
		// Each EnemyAI gets its AI enabled, and the player's Idle trigger is set again on every
		// pass.
		foreach(EnemyAI enemy in GameObject.FindObjectsOfType(typeof(EnemyAI))){
			enemy.enableAI = true;
			GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren <UnitAnimator>().SetAnimatorTrigger ("Idle");
		}
	}

	IEnumerator HideMenu(float delay){
		yield return new WaitForSeconds(delay);
		RectTransform rect = GetComponent<RectTransform>();
		Vector2 startPos = rect.anchoredPosition;
		Vector2 endPos = rect.anchoredPosition;

		float t = 0f;

		// t grows by deltaTime / LerpTime each frame, so the eased lerp lasts about LerpTime (2 s
		// by default).
		while (t < 1) {
			if (rect != null) {
				rect.anchoredPosition = Vector2.Lerp(startPos, endPos, MathUtilities.CoSinLerp(0, 1, t));
			}
			t += Time.deltaTime / LerpTime;
			
			yield return null;
		}

	}
}
