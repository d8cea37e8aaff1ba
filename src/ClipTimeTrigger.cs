/*
 * Turns points in this object's animation clips into audio, text and animation changes on the boy
 * object. Each frame Update checks the listed clips. When a playing clip passes its trigger time,
 * the paired message goes through SendMessage to syncText, which may freeze or switch the
 * animation and loads matching Resources assets. The static pause4audio flag keeps the animation
 * frozen until the boy's audio stops.
 */
using UnityEngine;

public class ClipTimeTrigger : MonoBehaviour
{
	bool[] triggered;
	float[] prevTime;
	public string[] clipName = new string[size];
	public string[] messageName = new string[size];
	public float[] triggerTime = new float[size];
	public static int size = 1;
	
	public static bool pause4audio = false;
	GameObject boy;
	GameObject[] influencedGO = new GameObject[size];
	
	public int startTime= 0 ;
	Texture textTexture;
	
	AudioClip clip;

	void Start()
	{
		// clipName, messageName and triggerTime are read with the same index in Update, so all
		// three need the same length as these arrays.
		triggered = new bool[clipName.Length];
		prevTime = new float[clipName.Length];
		
		boy = GameObject.Find("WesternBoy3"); 
			
		for(int i = 0; i < triggered.Length; i++)
		{
			triggered[i] = false;
			prevTime[i] = 0;
		}
		
	}
		
	void syncText(string messageName)
	{
		string str = messageName;
		string pauseSuffix = "-pause4audio" ;
		string playClipSuffix = "-playclip" ;
		// str keeps the unmodified message so both suffix tests see it; for "intro-pause4audio"
		// the animation freezes and "intro" is then used to load audio/intro and text/intro.
		if(str.IndexOf(pauseSuffix) != -1) 
		{
			pause4audio = true;
			boy.animation[buttonScript.currentAnim].speed = 0f;
			messageName = messageName.Replace(pauseSuffix, string.Empty);


		}
		if(str.IndexOf(playClipSuffix) != -1 )
		{
			messageName = messageName.Replace(playClipSuffix, string.Empty);
			boy.animation.Play(messageName);


		}
		if(messageName == "pause4audio") 
		{
			pause4audio = true;
			boy.animation[buttonScript.currentAnim].speed = 0f;
		}
		else
		{
			textTexture = Resources.Load("text/"+messageName) as Texture2D;
			if(Resources.Load("audio/"+messageName))
			{
				clip = Resources.Load("audio/"+messageName) as AudioClip;
				audio.clip = clip;
				audio.Play();
			}

			if(Resources.Load("text/"+messageName))
			{
				GameObject.Find("text").guiTexture.texture =  Resources.Load("text/"+messageName) as Texture2D ;	
			} 
		}
	}

	void Update()
	{
		toggleHighlight(boy);
		// Keeps the animation frozen until the boy's audio stops, then restores every clip's normal
		// speed, as a position tapped meanwhile leaves the earlier clip frozen.
		if(pause4audio)
		{
			if(boy.audio.isPlaying) 
			{
				boy.animation[buttonScript.currentAnim].speed = 0f;
				 pause4audio = true;
			}
			else 
			{
				foreach(AnimationState state in boy.animation)
					state.speed = 1f;
				pause4audio = false;
			}
		}
		// Make sure this object has an animation component, otherwise do nothing
		Animation anim = (Animation)GetComponent(typeof(Animation));
		if (anim == null)
			return;

		// Loop through all current times and test whether they passed the trigger time
		for (int i = 0; i < messageName.Length; i++) {
			if (!anim.IsPlaying(clipName[i]))
				continue;

			// Reset if the clip time wrapped (got smaller from last time)
			if (prevTime[i] > anim[clipName[i]].time)
			{
				triggered[i] = false;
				for(int j = 0; j < triggered.Length; j++)
				{
					if(clipName[j] == clipName[i])
					triggered[j] = false;
				}
			}
			prevTime[i] = anim[clipName[i]].time;

			// With triggerTime 1.5 and frame times 1.4 then 1.6, the entry fires on the 1.6 frame
			// and then stays quiet until the wrap above.
			if (triggered[i] || anim[clipName[i]].time < triggerTime[i])
				continue;
			

			triggered[i] = true;

			// Send the message to the game object
		foreach(string s in clipName)
		{
			boy.SendMessage("syncText", messageName[i]);
		} 
		
		}


	}

	public static void toggleHighlight(GameObject boyOut)
	{
		float aniTime = boyOut.animation["salah"].normalizedTime;
		// Hides the highlight first, including the parent renderer that toggleOn never re-enables;
		// only the children come back inside the normalized-time window.
		toggleOff();
		if(boyOut.animation.IsPlaying("salah") && aniTime >= 0.6882626f && aniTime <= 0.76f)
		{
				toggleOn();
		}
		else 
			toggleOff();

	}

	public static void toggleOn()
	{
		GameObject goHighlight = GameObject.Find("highlightParticles");
		for(int i = 0; i < goHighlight.transform.GetChildCount(); i++)
		{
			goHighlight.transform.GetChild(i).gameObject.active = true;
		}
	}

	public static void toggleOff()
	{
		GameObject goHighlight = GameObject.Find("highlightParticles");
		goHighlight.renderer.enabled = false;
		for(int i = 0; i < goHighlight.transform.GetChildCount(); i++)
		{
			goHighlight.transform.GetChild(i).gameObject.active = false;
		}
	}
}
