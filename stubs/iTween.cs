// Stand-in for the iTween animation library: Hash builds a parameter table from name and value
// pairs; ScaleTo brings an object's scale to the x and y it names over the time it names, easing
// out elastically when asked.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic }

	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;
	EaseType ease;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween running = target.GetComponent<iTween>();
		if (running != null) Destroy(running);
		Vector3 scale = target.transform.localScale;
		iTween tween = target.AddComponent<iTween>();
		tween.from = scale;
		tween.to = new Vector3(args.ContainsKey("x") ? System.Convert.ToSingle(args["x"]) : scale.x, args.ContainsKey("y") ? System.Convert.ToSingle(args["y"]) : scale.y, scale.z);
		tween.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / duration);
		float eased = ease == EaseType.easeOutElastic && t > 0f && t < 1f
			? (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((t * 10 - 0.75) * (2 * System.Math.PI / 3)) + 1)
			: t;
		transform.localScale = from + (to - from) * eased;
		if (t >= 1f) Destroy(this);
	}
}
