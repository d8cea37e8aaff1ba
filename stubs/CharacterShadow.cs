// Stand-in for the character-shadow renderer: draws nothing, counts the shadow frames it was asked to render.
using UnityEngine;

public class CharacterShadow : MonoBehaviour
{
	public int framesRendered;
	bool culled;

	public void OnPreCull() { culled = true; }

	public void OnPostRender()
	{
		if (culled)
			framesRendered++;
		culled = false;
	}
}
