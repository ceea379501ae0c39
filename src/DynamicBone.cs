/*
 * Empty component whose only effect is a menu entry in the editor's Add Component menu.
 */
using UnityEngine;

[AddComponentMenu("Dynamic Bone/Dynamic Bone")]
public class DynamicBone : MonoBehaviour
{
	
}
