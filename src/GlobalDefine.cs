/*
 * Computes screen-size facts once from Screen: the scale against a 1080x1920 reference and two
 * small-device flags; it also turns off multi-touch. IsSmallPhone triggers init, but IsGalaxyY
 * reads its flag directly and returns false until init has run.
 */
using UnityEngine;

public class GlobalDefine{
	
	
	public const float STANDARD_SCREEN_WIDTH = 1080;
	public const float STANDARD_SCREEN_HEIGHT = 1920;
	
	public static Vector2 screenScale;
	
	
	private static bool smallPhone = true;
	private static bool isgalaxyY = false;
	private static bool isInit = false;
	
	
	public static bool IsSmallPhone()
	{
		if(!isInit)
			init();
		
		return smallPhone;
	}
	
	
	public static bool IsGalaxyY()
	{
		return isgalaxyY;
	}
	
	
	public static void init(){
		if(isInit)
		{
			return;
		}
		
		Input.multiTouchEnabled = false; 
		isInit = true;
		screenScale.x = Screen.width/STANDARD_SCREEN_WIDTH;
		screenScale.y = Screen.height/STANDARD_SCREEN_HEIGHT;
		
		if(Screen.height < 500 || Screen.width < 330)
		{
			smallPhone = true;
		}
		else
		{
			smallPhone = false;
		}
		
		if(Screen.width < 321 && Screen.height < 241)
		{
			isgalaxyY = true;
		}
		else
		{
			isgalaxyY = false;
		}
		
	}
}
