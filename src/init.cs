/*
 * Holds scene objects and base heights in static fields that Start assigns, for use by other
 * scripts. The static helpers animate with iTween over one second each. HideButtons slides the
 * button set and "bplaystop" to one of two positions and swaps the collapse icon. It then calls
 * moveCameraOnMenuVisible, which moves floor, mat and model between base and raised heights. Both
 * helpers read fields set in Start and throw if called before it runs.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;

public class init : MonoBehaviour {
	
	/// <summary>
	/// Static so that buttonScript and others can reach these objects without a reference to this
	/// component.
	/// </summary>
	public static GameObject buttonSet,boy,mainCamera;
	
	public static float yPositionCam;
	public static float yPositionBoy;
	public static float yPositionFloor;
	public static float yPositionJainamaz;
	public static float yPositionHighlight;
	public static bool HighlightBit;
	public static GameObject Floor, Jainamaz, highlightParticles;
	
	[DllImport("KsfDownloaderBundle")] 
	private static extern void RunMe();
	
	[DllImport("KsfDownloaderBundle")] 
	private static extern void RunMeDebug();

	// Use this for initialization
	void Start () {
		buttonSet = GameObject.Find("ButtonSet");
		boy = GameObject.Find ("WesternBoy3");
		Floor = GameObject.Find ("Floor");
		Jainamaz = GameObject.Find ("Jainamaz");
		mainCamera = GameObject.Find ("Main Camera");
		highlightParticles = GameObject.Find ("highlightParticles");
		
		yPositionCam = 0.0f;
		yPositionBoy = 0.0f;
		// These are the base heights that moveCameraOnMenuVisible returns objects to when the menu
		// hides.
		yPositionFloor = -1.55f;
		yPositionJainamaz = -1.545f;
		
		HighlightBit = false;
	}
	

	/// <summary>
	/// With hide true, ButtonSet moves to (0.93,0,0) and bplaystop to (0.07,0.1,0). With false,
	/// they move to the origin and (0.07,0.3,0).
	/// </summary>
	public static void HideButtons(bool hide, GameObject boyOut) {
				Hashtable args = new Hashtable();
				args.Add("position", new Vector3(0.93f, 0f, 0f));
				args.Add("time", 1);
				Hashtable args2 = new Hashtable();
				args2.Add("position", new Vector3(0f, 0f, 0f));
				args2.Add("time", 1);
				Hashtable args3 = new Hashtable();
				args3.Add("position", new Vector3(0.07f, 0.1f, 0f));
				args3.Add("time", 1);
				Hashtable args4 = new Hashtable();
				args4.Add("position", new Vector3(0.07f, 0.3f, 0f));
				args4.Add("time", 1);
				
		
		if(hide) {				
					GameObject.Find("collapse").guiTexture.texture = Resources.Load("ui/expand@2x") as Texture2D;
					iTween.MoveTo(buttonSet, args);
					iTween.MoveTo(GameObject.Find ("bplaystop"), args3);
				}
				else {
					GameObject.Find("collapse").guiTexture.texture = Resources.Load("ui/collapse@2x") as Texture2D;
					iTween.MoveTo(buttonSet, args2);
					iTween.MoveTo(GameObject.Find ("bplaystop"), args4);
				}
				moveCameraOnMenuVisible(boyOut, hide);
	}
	
	public static void moveCameraOnMenuVisible(GameObject boyOut, bool hide)
	{
		//change y position if floor
		float heightDiff =-0.4f;
		
		// Jainamaz and floor need ot move slighlty for height adjusment
		Hashtable args5 = new Hashtable();
		args5.Add("position", new Vector3(Floor.transform.position.x, yPositionFloor-heightDiff, Floor.transform.position.z));
		args5.Add("time", 1);
		
		Hashtable args6 = new Hashtable();
		args6.Add("position", new Vector3(Jainamaz.transform.position.x, yPositionJainamaz-heightDiff, Jainamaz.transform.position.z));
		args6.Add("time", 1);
		
		Hashtable args = new Hashtable();
		args.Add("position", new Vector3(boyOut.transform.position.x, yPositionBoy-heightDiff, boyOut.transform.position.z));
		args.Add("time", 1);
		
		Hashtable args2 = new Hashtable();
		args2.Add("position", new Vector3(Floor.transform.position.x, yPositionFloor, Floor.transform.position.z));
		args2.Add("time", 1);
		
		Hashtable args3 = new Hashtable();
		args3.Add("position", new Vector3(Jainamaz.transform.position.x, yPositionJainamaz, Jainamaz.transform.position.z));
		args3.Add("time", 1);
		
		Hashtable args4 = new Hashtable();
		args4.Add("position", new Vector3(boyOut.transform.position.x, yPositionBoy, boyOut.transform.position.z));
		args4.Add("time", 1);
		
		if(highlightParticles.transform.position.y < -4.0f){
			yPositionHighlight = -5.0f;
		}else{
			yPositionHighlight =  -0.9907f;
		}
		
		// Hiding always returns to base heights. Showing raises objects only while one of four
		// clips plays; otherwise nothing moves.
		if(hide) {	
			iTween.MoveTo(Jainamaz, args3);
			iTween.MoveTo(Floor, args2);
			iTween.MoveTo(boyOut, args4);
		}else {
			if(boyOut.animation.IsPlaying("salah") || boyOut.animation.IsPlaying("salam") || boyOut.animation.IsPlaying("jalsa") || boyOut.animation.IsPlaying("sajdah"))
			{
				iTween.MoveTo(Jainamaz, args6);
				iTween.MoveTo(Floor, args5);
				iTween.MoveTo(boyOut, args);
			}
		}
	}
	
	/// <summary>
	/// Returns the flag either way; when it is set, it first calls activateUIWithController with
	/// "func_InApp".
	/// </summary>
	public static bool isFreeApp()
	{
		if(NativeToolkitManager.freeApp)
		{
			NativeToolkitBinding.activateUIWithController("func_InApp");
		}
		print ("force Full App");
		return NativeToolkitManager.freeApp;
	}
	
	/// <summary>
	/// Same flag as isFreeApp, with no side effects.
	/// </summary>
	public static bool freeAppCheck()
	{
		if(NativeToolkitManager.freeApp)
		{
			return true;
		}
		return false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
}
