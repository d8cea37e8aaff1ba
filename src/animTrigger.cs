/*
 * Each frame, prints whether this object's Animation component is playing anything and which of
 * four named clips are running.
 */
using UnityEngine;

public class animTrigger : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Animation anim = (Animation)GetComponent(typeof(Animation));		
		if (anim.isPlaying)
			print ("play");
		if(anim.animation.IsPlaying("takbeer"))
			print ("takbeer play");
		if(anim.animation.IsPlaying("ruku"))
			print ("ruku play");
		if(anim.animation.IsPlaying("sijda"))
			print ("sijda play");
		if(anim.animation.IsPlaying("salam"))
			print ("salam play");
		else
			print ("stop");
	}
}
