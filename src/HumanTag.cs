/*
 * Holds one inspector flag marking whether this object is a boss.
 */
using UnityEngine;

public class HumanTag : MonoBehaviour {
    public bool isBoss = false;
}
