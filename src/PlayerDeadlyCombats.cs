/*
 * Runs the player's "dead combo" special attack. A combo button press picks the first enemy within
 * 8 units, freezes every enemy's AI and plays a stand-up, and then Update moves the player to that
 * target before firing the combo input. After the combo, a 2 s delay wakes the enemies and a
 * coroutine refills the combo bar before the three combo buttons work again. A ring event sends
 * the player toward a POS-tagged spot and opens the ring wall. tempTarget, playerDeadlyCombat and
 * the two body-collider objects in go carry the state between these steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerDeadlyCombats : MonoBehaviour {
	public GameObject CapsuleLeft;
	public GameObject CapsuleRight;
	public bool inRing;
	private UnitAnimator animator;
	private string targetEnemyName = string.Empty;

	private Vector3 direction = Vector3.zero;

	public GameObject[] go;

	private UIManager uimanager;

	/// <summary>
	/// Update stops moving toward the target once the player is closer than 0.66 units; the
	/// approach speed is 5 units per second.
	/// </summary>
	private float MinDist = 0.66f;
	private float MoveSpeed =  5;
	private PlayerMovement playermovement;
	private Rigidbody rb;
	private bool yes = true;

	public GameObject tempTarget;
	public GameObject ringTarget;

	public bool playerDeadlyCombat;
	private PlayerCombat playercombat;
	public GameObject child;

	Vector3 rotationVector;
	private HumanTag boss;

	void OnEnable () {
		GenericSingletonClass<UIManager> .Instance.DeadCombat1Btn.SetActive (true);
		GenericSingletonClass<UIManager> .Instance.DeadCombat2Btn.SetActive (true);
		GenericSingletonClass<UIManager> .Instance.DeadCombat3Btn.SetActive (true);

		// Both are static events, so OnDisable must remove these handlers to stop calls into a
		// disabled player.
		UIButton.OnClicked += checkForNearestEnemy;
		EnemyWaveSystem.inRingEvent += EnableRingMode;

		CapsuleLeft = GameObject.Find ("Capsule left");
		CapsuleRight = GameObject.Find ("Capsule right");

		CapsuleLeft.SetActive (false);
		CapsuleRight.SetActive (false);

		Invoke ("waitandGet", 1f);

	}

	private void waitandGet(){
		// Expects at least two BODYCOLLIDER-tagged objects; go stays null until this runs one
		// second after enable, and checkForNearestEnemy indexes it.
		go = GameObject.FindGameObjectsWithTag ("BODYCOLLIDER");

		if (playerDeadlyCombat == false) {
			go[0].SetActive (true);
			go [1].SetActive (true);
		}
	}

	void OnDisable(){
		UIButton.OnClicked -= checkForNearestEnemy;
		EnemyWaveSystem.inRingEvent -= EnableRingMode;
	}

	void EnableRingMode () {
		// After 2 s, waitAndClamp picks the POS spot and makes the ring wall's collider a trigger
		// so the player can pass through it.
		Invoke ("waitAndClamp", 2);
	}

	void waitAndClamp(){
		ringTarget = GameObject.FindGameObjectWithTag ("POS");
		GetComponent<UnitState> ().SetState (UNITSTATE.RUNTORING);
		inRing = true;
		GameObject.FindGameObjectWithTag ("EnterRingWall").GetComponent<BoxCollider> ().isTrigger = true;
	    animator.SetAnimatorFloat("DeadCombo0",1);
	}

	public void ActivateAI() {
	}




	void checkForNearestEnemy(){
		// Enemies are visited in FindObjectsOfType order, and the first one within 8 units ends
		// the loop, so the pick is the first close enemy, not the nearest.
		foreach(HumanTag enemy in GameObject.FindObjectsOfType(typeof(HumanTag))){

			uimanager.CloseMenu ("TouchScreenControls");

			GenericSingletonClass<UIManager> .Instance.DeadCombat1Btn.GetComponent<Button> ().interactable = false;
			GenericSingletonClass<UIManager> .Instance.DeadCombat2Btn.GetComponent<Button> ().interactable = false;
			GenericSingletonClass<UIManager> .Instance.DeadCombat3Btn.GetComponent<Button> ().interactable = false;

			CapsuleLeft.SetActive (false);
			CapsuleRight.SetActive (false);

			go [0].SetActive (false);
			go [1].SetActive (false);


			// Each far enemy takes the else branch, which restores the controls that the next pass
			// closes again; if no enemy is close, the last one visited leaves the controls and
			// buttons enabled and the player idle.
			if(Vector3.Distance(enemy.transform.position,transform.position) < 8f ){
				if (GetComponent<UnitState> ().currentState != UNITSTATE.DEATH) {
					tempTarget = enemy.gameObject;
					tempTarget.GetComponent<EnemyAI> ().enableAI = false;
					tempTarget.GetComponent<EnemyAI> ().defendChance =0;

					makeOtherEnemiesDisable ();
					targetEnemyName = tempTarget.name;
					// Integer Random.Range excludes its maximum: pack 1 gives variety 0–7, pack 2
					// gives 10–14 and pack 3 gives 20 or 21; any other pack keeps the previous
					// value.
					if (UIButton.ComboPack == 1) {
						GenericVariables.combatVariety = Random.Range (0, 8);
					} else if (UIButton.ComboPack == 2) {
						GenericVariables.combatVariety = Random.Range (10, 15);
					} else if (UIButton.ComboPack == 3) {
						GenericVariables.combatVariety = Random.Range (20, 22);
					}
					GetComponent<UnitState> ().SetState (UNITSTATE.STANDUP);
					animator.SetAnimatorTrigger ("StandUp");
					// The target's animator runs at speed 2.2 for the 0.5 s until
					// delayAndStartDeadCombo sets it back to 1.
					tempTarget.GetComponentInChildren<Animator> ().speed = 2.2f;
					go [0].SetActive (false);
					go [1].SetActive (false);

					Invoke ("delayAndStartDeadCombo", 0.5f);

				}
				// This break also runs when the player is dead, so no other enemy is tried.
				break;
			}
			else {
				GetComponent<UnitState> ().SetState (UNITSTATE.IDLE);

				uimanager.ShowMenuAfterCombats ("TouchScreenControls");
				GenericSingletonClass<UIManager> .Instance.DeadCombat1Btn.GetComponent<Button> ().interactable = true;
				GenericSingletonClass<UIManager> .Instance.DeadCombat2Btn.GetComponent<Button> ().interactable = true;
				GenericSingletonClass<UIManager> .Instance.DeadCombat3Btn.GetComponent<Button> ().interactable = true;


			}

		}

	}

	void delayAndStartDeadCombo(){
		tempTarget.GetComponentInChildren<Animator> ().speed = 1;
		GetComponent<UnitState> ().SetState (UNITSTATE.DEADCOMBO1);
		animator.SetAnimatorFloat ("DeadCombo0",1);
		animator.SetAnimatorInt ("CombatVariety", GenericVariables.combatVariety);
		// Setting this flag is what lets Update start moving the player toward tempTarget.
		playerDeadlyCombat = true;
	}

	void makeOtherEnemiesDisable(){

		foreach(HumanTag enemy in GameObject.FindObjectsOfType(typeof(HumanTag))){
			enemy.GetComponent<EnemyAI> ().enableAI = false;

		}
	}
	/// <summary>
	/// Called 2 s after the combo ends; wakes the enemies, restores controls and starts the recharge
	/// bar.
	/// </summary>
	void makeOtherEnemiesActiveAgain(){
		CapsuleLeft.SetActive (false);
		CapsuleRight.SetActive (false);
		if (playerDeadlyCombat == false) {
			go[0].SetActive (true);
			go [1].SetActive (true);
		}
		foreach(HumanTag enemy in GameObject.FindObjectsOfType(typeof(HumanTag))){
			enemy.GetComponent<EnemyAI> ().enableAI = true;
		}
		uimanager.ShowMenuAfterCombats ("TouchScreenControls");
		StartCoroutine (DeadCombat1BtnActiveAgain ());
	}
	private IEnumerator comeActive(GameObject go){
		yield return new WaitForSeconds (0.3f);
	}
	private IEnumerator DeadCombat1BtnActiveAgain(){

		// Index 1 is the second Image in GetComponentsInChildren order, and it is used as the
		// bar's fill.
		uimanager.ComboAttackBar.GetComponentsInChildren<Image>()[1].fillAmount = 0;
		// At 0.05 every 1.5 s, the bar needs about 20 steps (roughly 30 s) to reach 1.
		while(true){
			yield return new WaitForSeconds (1.5f);
			uimanager.ComboAttackBar.GetComponentsInChildren<Image>()[1].fillAmount = uimanager.ComboAttackBar.GetComponentsInChildren<Image>()[1].fillAmount +0.05f;
			if (uimanager.ComboAttackBar.GetComponentsInChildren<Image>()[1].fillAmount == 1) {
				break;
			}
		}

		// The body colliders come back only if no new combo started in the meantime.
		if (playerDeadlyCombat == false) {
			go[0].SetActive (true);
			go [1].SetActive (true);
		}

		uimanager.DeadCombat1Btn.GetComponent<Button>().interactable = true;
		uimanager.DeadCombat2Btn.GetComponent<Button>().interactable = true;
		uimanager.DeadCombat3Btn.GetComponent<Button>().interactable = true;
	}

	// Use this for initialization
	void Start () {
		// Start runs after OnEnable, so uimanager and the other cached references stay null until
		// then.
		if (!animator) {
			animator = GetComponentInChildren<UnitAnimator>();
		}
		rb = GetComponent<Rigidbody> ();
		uimanager = GenericSingletonClass<UIManager>.Instance;
		playermovement = GetComponent<PlayerMovement> ();
		playercombat = GetComponent<PlayerCombat> ();

	}
	
	// Update is called once per frame
	void Update () {
		if (playerDeadlyCombat) {

			if (Vector3.Distance (tempTarget.transform.position, transform.position) >= MinDist) {
				Vector3 dif = transform.position - tempTarget.transform.position;
				rb.MovePosition (transform.position + ((-dif.normalized) * MoveSpeed * Time.deltaTime));

				// If the player's x is greater than the target's, combat, movement and animator
				// are all set to Right; otherwise they are all set to Left.
				if (transform.position.x > tempTarget.transform.position.x) {
					playercombat.TurnToDir (DIRECTION.Right);
					playermovement.SetDirection (DIRECTION.Right);
					animator.currentDirection = DIRECTION.Right;
					playercombat.currentDirection = DIRECTION.Right;
				} else {
					playercombat.TurnToDir (DIRECTION.Left);
					playermovement.SetDirection (DIRECTION.Left);
					animator.currentDirection = DIRECTION.Left;
					playercombat.currentDirection = DIRECTION.Left;
				}
			} else {
				
				// Once in range, the player's z is matched to the target's. Both follow-ups are
				// invoked with no delay, and waitAndResetToIdle clears playerDeadlyCombat, which
				// ends this branch.
				transform.position = new Vector3 (transform.position.x, transform.position.y, tempTarget.transform.position.z);
				Invoke ("waitAndDeadCombo", 0f);
				Invoke ("waitAndResetToIdle", 0f);

			}

		}

	}

	void EnableEnemy(){
		GenericSingletonClass<UIManager>.Instance.TouchControls.SetActive (true);
		InputManager.CombatInputEvent (INPUTACTION.NONE);
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "EnterRingWall") {
			animator.SetAnimatorInt ("Entry", 1);

		}
	}

	void waitAndDeadCombo(){
		GetComponent<UnitState> ().SetState (UNITSTATE.IDLE);



		InputManager.CombatInputEvent (INPUTACTION.DEADCOMBO1);


	}
	void waitAndResetToIdle(){
		animator.SetAnimatorFloat("DeadCombo0",0);
		playerDeadlyCombat = false;
		uimanager.ComboAttackBar.GetComponentsInChildren<Image> () [1].fillAmount = 0;
		Invoke ("makeOtherEnemiesActiveAgain", 2f);
	}

}
