// Stand-in for the iTween animation kit: ScaleTo brings the target's scale to the given x and y
// once "delay" plus "time" seconds have passed, with nothing drawn in between.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.StartCoroutine(tween.scale(args));
	}

	IEnumerator scale(Hashtable args)
	{
		yield return new WaitForSeconds(get(args, "delay", 0) + get(args, "time", 1));
		Vector3 size = transform.localScale;
		transform.localScale = new Vector3(get(args, "x", size.x), get(args, "y", size.y), size.z);
		Destroy(this);
	}

	static float get(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}
}
