/*
 * On Start, scales its GUITexture pixel inset by GlobalDefine.screenScale so that a layout made
 * for 1080x1920 fits the screen. On 540x960, an inset of (100, 200, 300, 400) becomes (50, 100,
 * 150, 200).
 */
using UnityEngine;

public class PicFitScreen : MonoBehaviour {

	// Use this for initialization
	public static bool flag = false;
	void Start () {
		if(!flag)
		{
			GlobalDefine.init();
		}
		
		flag = true;
		float x = this.GetComponent<GUITexture>().pixelInset.x * GlobalDefine.screenScale.x;
		float y = this.GetComponent<GUITexture>().pixelInset.y * GlobalDefine.screenScale.y;
		float width = this.GetComponent<GUITexture>().pixelInset.width * GlobalDefine.screenScale.x;
		float height = this.GetComponent<GUITexture>().pixelInset.height * GlobalDefine.screenScale.y;
		
		this.GetComponent<GUITexture>().pixelInset = new Rect(x, y, width, height);

	}	
	
}
