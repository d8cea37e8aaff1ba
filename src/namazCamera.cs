using UnityEngine;

public class namazCamera : MonoBehaviour {
	
	/// <summary>
	/// Name of the last position button tapped; buttonScript highlights it while its clip plays.
	/// </summary>
	public static string clickedButton = string.Empty;
	
	// Every button's TBTap sends its "OnTap" message here.
	void OnTap(TBTap tap)
	{
		GameObject boy = init.boy;
		if(tap.name == "collapse")
		{
			// Hides the menu while it shows, shows it while hidden.
			init.HideButtons(GameObject.Find("collapse").guiTexture.texture.name == "collapse@2x", boy);
		}
		else if(tap.name == "bplaystop")
		{
			// Speed of the salah clip is the pause flag that buttonScript reads.
			if(boy.animation.isPlaying)
			{
				float speed = boy.animation["salah"].speed != 0 ? 0f : 1f;
				foreach(AnimationState state in boy.animation)
					state.speed = speed;
			}
		}
		else if(tap.name != "salah" || !init.isFreeApp())
		{
			clickedButton = tap.name;
			boy.animation.Play(tap.name);
		}
	}
}
