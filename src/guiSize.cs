using UnityEngine;

public class guiSize : MonoBehaviour {
	
	/// <summary>
	/// Shared flag with no logic here.
	/// </summary>
	public static bool hiRes;
	// Use this for initialization
	void Start () {
		
	}
	
	
	void Update () {
		
		
		
	}
}
