/*
 * Once at start, multiplies this object's local x scale by image aspect over screen aspect; for
 * example, a 100x100 image on 1920x1080 gets x times 0.5625.
 */
using UnityEngine;

public class ResizeImage : MonoBehaviour {
	
	public float screenWidth;
	public float screenHieght;
	public float widthImage=100;
	public float HeightImage=100;		
	
	// Use this for initialization
	void Start () {		
		screenWidth=Screen.width;	
		screenHieght=Screen.height;
		
		float imageAspect=widthImage/HeightImage;		
		float aspect=screenWidth/screenHieght;
		
		Vector3 scale=transform.localScale;
		scale.x *=(imageAspect/aspect);	
		transform.localScale=scale;
	}
	
}
