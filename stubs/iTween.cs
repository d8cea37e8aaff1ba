// Small replacement for the iTween plug-in: MoveTo only, a straight line over the given time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float duration, elapsed;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = (iTween)target.GetComponent(typeof(iTween)) ?? (iTween)target.AddComponent(typeof(iTween));
		tween.from = target.transform.position;
		tween.to = (Vector3)args["position"];
		tween.duration = Convert.ToSingle(args["time"]);
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, elapsed / duration);
		enabled = elapsed < duration;
	}
}
