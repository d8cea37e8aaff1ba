/*
 * Sets the on-screen button textures from whichever clip the model "WesternBoy3" is playing. Start
 * finds the model, lays out the text area, shows the menu through init.HideButtons and restores
 * unhighlighted textures. Each frame, Update redoes the layout after an orientation change and
 * records the playing clip in the static currentAnim. It then highlights the button for that
 * clip's group. Unless ClipTimeTrigger.pause4audio is set, it also swaps this object's own texture
 * between tstop and tplay. ResetAllButtons is the shared step that clears every highlight before
 * one is applied.
 */
using UnityEngine;

public class buttonScript : MonoBehaviour {		
	public Texture tplay,tstop,ttakbir,tqiyam,tsalah;	
	/// <summary>
	/// Static, so it is shared by all instances; Update sets it every frame to the first matching
	/// clip in its chain, or to empty when none of them plays.
	/// </summary>
	public static string currentAnim;
	
	private GameObject boy;
	private GameObject button,ButtonSet;
	private ScreenOrientation ori;
	private string clickedButtonP;
	private string ani;
	
	private Texture2D nullText;
	
	private int  wtext, htext, spareWidth ;
	// Use this for initialization
	void Start () {		
		button = GameObject.Find("bstop");
		boy = GameObject.Find ("WesternBoy3");//people 3d model gamobject must be there
		
		
			ButtonSet = init.buttonSet;
		
		setupLayout();
		// Starts with the menu shown: false slides the button set into view and may raise the
		// model.
		init.HideButtons(false, boy);
		ResetAllButtons();
	
	}
	void setupLayout()
	{
					// Wide screens cap the text area at 960x160; narrower ones use full width at
					// height 80, so spareWidth is 0 then.
					if( Screen.width >= 960)
						{
							wtext= 960;
							htext= 160;
							spareWidth= Screen.width- wtext;
						}
						else
						{
							wtext= Screen.width;
							htext= 80;
							spareWidth= Screen.width- wtext;
						}
						
					// Clears the text area by giving the object named "text" the texture at
					// "text/null".
					nullText = Resources.Load("text/null") as Texture2D;	
					GameObject.Find("text").guiTexture.texture = nullText;
						// Recording the orientation here lets Update call setupLayout once per
						// change instead of every frame.
						ori=Screen.orientation;
	}
	
	// Update is called once per frame
	
	
	void Update () {
		   // orientation change
			if( Screen.orientation != ori)
			{			
				setupLayout();
						
			}
			
			// for button selection	
			
			if(boy.animation.IsPlaying("salah"))
			{
				ResetAllButtons();
				GameObject.Find("salah").guiTexture.texture = Resources.Load("ui/salah1@2x") as Texture2D;
			}
			// Checked in the listed order, so the first playing clip wins; every clip but "salah"
			// also hides next and previous.
			if(boy.animation.IsPlaying("salah")){
				currentAnim="salah";
			}
			else if(boy.animation.IsPlaying("takbir"))
			{
				currentAnim="takbir";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("rukuh"))
			{
				currentAnim="rukuh";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("ruku"))
			{
				currentAnim="ruku";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("qouma"))
			{
				currentAnim="qouma";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("sajdah"))
			{
				currentAnim="sajdah";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("jalsa"))
			{
				currentAnim="jalsa";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("sijda2"))
			{
				currentAnim="sijda2";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("sijda2stand"))
			{
				currentAnim="sijda2stand";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("sijda2sit"))
			{
				currentAnim="sijda2sit";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("tashud"))
			{
				currentAnim="tashud";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("salam"))
			{
				currentAnim="salam";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("salam2"))
			{
				currentAnim="salam2";	
				DisableNextPreviousButtons();
			}
			else if(boy.animation.IsPlaying("end"))
			{
				currentAnim="end";	
				DisableNextPreviousButtons();
			}
			else{			
				currentAnim=string.Empty;
				
			}
			// Fixed to "salah", so the speed checks below always read the salah clip's state,
			// where speed 0 means paused.
			ani="salah";
			// Several clips share one button: for example, "qouma" lights "ruku". The last branch
			// lights the button named by namazCamera.clickedButton, so "takbir" loads
			// "ui/takbir1@2x".
			if(boy.animation.IsPlaying("ruku") || boy.animation.IsPlaying("qouma") || boy.animation.IsPlaying("rukuh"))
			{
				ResetAllButtons();
				GameObject.Find("ruku").guiTexture.texture = Resources.Load("ui/ruku1@2x") as Texture2D;
			}
			else if(boy.animation.IsPlaying("sajdah") || boy.animation.IsPlaying("jalsa") || boy.animation.IsPlaying("sijda2") || boy.animation.IsPlaying("sijda2stand") || boy.animation.IsPlaying("sijda2sit"))
			{ 
				ResetAllButtons();
				GameObject.Find("sajdah").guiTexture.texture = Resources.Load("ui/sajdah1@2x") as Texture2D;
			}
			else if(boy.animation.IsPlaying("salam") || boy.animation.IsPlaying("salam2") || boy.animation.IsPlaying("end"))
			{
				print ("salam");
				ResetAllButtons();
				GameObject.Find("salam").guiTexture.texture = Resources.Load("ui/salam1@2x") as Texture2D;
				
			}else if(boy.animation.IsPlaying(namazCamera.clickedButton))
			{
				ResetAllButtons();
				GameObject.Find(namazCamera.clickedButton).guiTexture.texture = Resources.Load("ui/" + namazCamera.clickedButton+"1@2x") as Texture2D;
			}
				
	
		// While this flag is set, the play and stop texture is left as it is.
		if(!ClipTimeTrigger.pause4audio)
		{	
			// A texture whose name contains "null" becomes tstop while the clips run at normal
			// speed; next and previous show only during "salah".
			if (boy.animation.isPlaying && boy.animation[ani].speed != 0 )		
			{	
				if(boy.animation.IsPlaying("salah"))
				{
					GameObject.Find("next").guiTexture.enabled=true;
					GameObject.Find("previous").guiTexture.enabled=true;	
				}
				
						
				if (guiTexture.texture.name.IndexOf("null")!=-1 ) {
				guiTexture.texture = tstop;
				}
			}
			else if (boy.animation[ani].speed == 0){
				
				if (guiTexture.texture.name.IndexOf("Stop")!=-1 ) {
				guiTexture.texture = tplay;
				}
		
			}
			else 
			{
				if (guiTexture.texture.name.IndexOf("Stop")!=-1 ) {
					guiTexture.texture = tplay;
					
					DisableNextPreviousButtons();
					
					init.HideButtons(false, boy);
					ResetAllButtons();
					
				}
			}
						
				
		}
		
	}
	void DisableNextPreviousButtons()
	{
		GameObject.Find("next").guiTexture.enabled=false;
		GameObject.Find("previous").guiTexture.enabled=false;	
	}
	void ResetAllButtons()
	{
		//if purchased - show salah button
				print("Here1");
		if(PurchasePrefs.GetPurchaseBit() == "1")
		{
			print("Here2");
			GameObject.Find("salah").guiTexture.texture = Resources.Load("ui/salah@2x") as Texture2D;
		}else
		{
			print("Here3");
			GameObject.Find("salah").guiTexture.texture = Resources.Load("ui/SalahUpgrade@2x") as Texture2D;
		}
			GameObject.Find("takbir").guiTexture.texture = Resources.Load("ui/takbir@2x") as Texture2D;
			GameObject.Find("ruku").guiTexture.texture = Resources.Load("ui/ruku@2x") as Texture2D;
			GameObject.Find("sajdah").guiTexture.texture = Resources.Load("ui/sajdah@2x") as Texture2D;
		GameObject.Find("salam").guiTexture.texture = Resources.Load("ui/salam@2x") as Texture2D;
	}
}
