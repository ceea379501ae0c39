/*
 * On each enable, copies pos's local position and rotation onto trans, putting it back into a
 * stored pose.
 */
using UnityEngine;

public class PlayerBasePosition : MonoBehaviour {

	public Vector3 basePOs;
	public Transform trans;
	public Transform pos;
	// Use this for initialization
	void OnEnable () {
		trans.localPosition = pos.localPosition;
		trans.localRotation = pos.localRotation;
	}

}
