/*
 * Static helpers that instantiate and reset GameObjects, convert between world, screen and canvas
 * reference coordinates, size an orthographic camera, start iTween moves and UI animation clips,
 * wire ButtonClickListener components and switch whole hierarchies on or off. They keep no state
 * apart from the scene index fields. The conversion and camera-size methods read the CanvasScaler
 * reference resolution or the Screen size at call time, so their results follow the current
 * screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameHelper {
	public static int SCENE_LOADING;
	public static int SCENE_MAINMENU = 1;
	
	public static int SCENE_NEXT = 1;

	public static GameObject CreateGameObject(GameObject prefab, Transform parent, string name){
		GameObject go = GameObject.Instantiate(prefab) as GameObject;
		go.name = name;
		// Parenting happens before the reset below, so the local values that follow are relative
		// to the new parent. The local position written last overrides the world zero set just
		// before it.
		if(parent != null)
			go.transform.parent = parent;
		go.transform.position = Vector3.zero;
		go.transform.rotation = Quaternion.identity;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
	
	
	public static GameObject CreateGameObjectNoIdentity(GameObject prefab, Transform parent, string name){
		GameObject go = GameObject.Instantiate(prefab) as GameObject;
		go.name = name;
		if(parent != null)
			go.transform.parent = parent;
		// Only the world position is cleared; the prefab's own rotation and scale are kept.
		go.transform.position = Vector3.zero;
		return go;
	}
	
	
	public static GameObject CreateEmptyGameObject(Transform parent, string name){
		GameObject go = new GameObject();
		go.name = name;
		if(parent != null)
			go.transform.parent = parent;
		go.transform.position = Vector3.zero;
		go.transform.rotation = Quaternion.identity;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
	
	
	public static void ClearPosition(GameObject gameObject) {
		gameObject.transform.position = Vector3.zero;
		gameObject.transform.rotation = Quaternion.identity;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localEulerAngles = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
	}
	
	
	
	public static Vector3 WorldToUI(CanvasScaler scaler, Camera worldCamera, Vector3 pos){
		
		float width = scaler.referenceResolution.x;
		float height = scaler.referenceResolution.y;
		
		// Viewport coordinates run from 0 to 1, so scaling by the reference size and subtracting
		// half of it centres the result. With 1080x1920, viewport (0.75, 0.5) gives (270, 0, 0).
		Vector3 viewportPoint = worldCamera.WorldToViewportPoint (pos);
		Vector3 wordPosition   = new Vector3(viewportPoint.x * width - width * 0.5f, 
		                                     viewportPoint.y * height - height * 0.5f, 0);
		return wordPosition;
	}	
	
	
	public static Vector2 WordToScenePoint(CanvasScaler scaler, Vector3 wordPosition){
		float width = scaler.referenceResolution.x;
		float height = scaler.referenceResolution.y;
		
		// Blends the width and height scale ratios linearly by matchWidthOrHeight. A 540x960
		// screen against 1080x1920 gives 0.5 whatever the weighting, and the Camera.main screen
		// point is then divided by it, which doubles it into reference units.
		float scale = Screen.width / width * (1 - scaler.matchWidthOrHeight) + Screen.height / height * scaler.matchWidthOrHeight;
		Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(Camera.main, wordPosition);
		return new Vector2(screenPos.x / scale, screenPos.y / scale );
	}
	
	public static void GetWorldCamera2DWH(Camera mCamera, bool isSetOrthoSize, out float width, out float height){
		if (null == mCamera) {
			width = 0;
			height = 0;
			return;
		}
		
		float rate = Screen.width *1.0f / Screen.height;
		
		if (!Var.FIXED_HEIGHT) { // 按宽度为标准的适配方式
			
			// Orthographic size is half the visible height, and the visible height is the visible
			// width divided by the aspect ratio. Fixing the width at Var.DEV_WIDTH therefore gives
			// this size and a height of DEV_WIDTH / rate.
			float devScale = Var.DEV_WIDTH / (2f * rate);
			
			if (isSetOrthoSize) {
				mCamera.orthographicSize = devScale;
			}
			width = Var.DEV_WIDTH;
			height = devScale * 2;
			
		}else { // 按高度为标准的适配方式
			
			
			// This branch keeps the camera's current orthographic size, so isSetOrthoSize has no
			// effect here; the width is the height times the aspect ratio.
			float orthographicSize = mCamera.orthographicSize;
			float mWidth = orthographicSize * 2 * rate;
			
			width = mWidth;
			height = orthographicSize * 2;
			
		}
		
	}
	
	public static void MoveToPosition(GameObject go, Vector3 startPos, Vector3 endPos, 
	                                  iTween.EaseType easeType, float delay, float time, string onComplete){
		if (go == null)
			return;
		
		
		Hashtable ht = new Hashtable();
		
		
		ht.Add("easeType", easeType);
		ht.Add("path", new Vector3[]{startPos, endPos});
		ht.Add("movetopath", true);
		ht.Add("delay", delay);
		ht.Add("orienttopath", false);
		ht.Add("time", time);
		
		// oncomplete names a method that iTween invokes on oncompletetarget, here the moved object
		// itself, when the tween ends. Both entries are added only when GameUtils.isNull reports
		// that a name was given.
		if(!GameUtils.isNull(onComplete)) {
			ht.Add("oncomplete", onComplete);
			ht.Add("oncompletetarget", go);
		}
		
		
		iTween.MoveTo(go, ht);
	}
	
	public static void PlayUICenterInOutAnimation(Animation animation, bool isIn, bool isBack){  // 'isBack' Control open the back animation
		if (null == animation)
			return;
		
		string animationName = string.Empty;
		
		// The flag picks between paired clips. Entering plays UICenterIn when isBack is true and
		// UICenterIn2 otherwise; leaving plays UICenterOut2 when isBack is true and UICenterOut
		// otherwise.
		if (isIn) {
			animationName = isBack ? "UICenterIn": "UICenterIn2";
		}else {
			animationName = isBack ? "UICenterOut2": "UICenterOut";
		}
		
		// The speed is set on the named state after Play. Dividing by Time.timeScale cancels
		// game-time scaling, so at timeScale 0.5 the clip runs at speed 2 and still finishes in
		// its real-time length.
		animation.Play(animationName);
		animation[animationName].speed = 1 / Time.timeScale;	// 有点小暂停，动态播放速度比例 Dynamic playback speed ratio
	}
	
	public static void PlayUIBottomInOutAnimation(Animation animation, bool isIn){  
		if (null == animation)
			return;
		
		string animationName = isIn ? "UIBottomIn": "UIBottomOut";
		
		animation.Play(animationName);
		animation[animationName].speed = 1 / Time.timeScale;	// 有点小暂停，动态播放速度比例 Dynamic playback speed ratio
	}
	
	public static void InitButtonClickListener(MonoBehaviour script, 
	                                           int buttonId, OnButtonClickListener listener){
		
		if (null == script) {
			return;
		}
		
		GameHelper.InitButtonClickListener(script.gameObject, buttonId, listener);
	}
	
	public static void InitButtonClickListener(GameObject go, 
	                                           int buttonId, OnButtonClickListener listener){
		
		if (null == go) {
			return;
		}
		
		// An existing ButtonClickListener is reused, so a second call on the same object replaces
		// its listener and id instead of adding another component.
		ButtonClickListener btnClick = go.GetComponent<ButtonClickListener>();
		
		if (null == btnClick) {
			btnClick = go.AddComponent<ButtonClickListener>();
		}
		
		btnClick.buttonClickListener = listener;
		btnClick.buttonId = buttonId;
		
	}
	
	public static void InitButtonClickListener(Transform go, 
	                                           int buttonId, OnButtonClickListener listener){
		
		if (null == go) {
			return;
		}
		
		ButtonClickListener btnClick = go.GetComponent<ButtonClickListener>();
		
		if (null == btnClick) {
			btnClick = go.gameObject.AddComponent<ButtonClickListener>();
		}
		
		btnClick.buttonClickListener = listener;
		btnClick.buttonId = buttonId;
		
	}	
	
	public static void SetActive(GameObject gameObject, bool active) {
		if (null == gameObject) {
			return;
		}
		
		SetActiveRecursive(gameObject.transform, active);
	}
	
	public static void SetActive(MonoBehaviour script, bool active) {
		if (null == script) {
			return;
		}
		
		if (null == script.gameObject) {
			return;
		}
		
		SetActiveRecursive(script.transform, active);
	}	
	
	public static void SetActiveRecursive(GameObject rootTransform, bool active){
		if (null == rootTransform) {
			return;
		}
		
		SetActiveRecursive(rootTransform.transform, active);
	}
	
	public static void SetActiveRecursive(Transform rootTransform, bool active){
		
		if (null == rootTransform) {
			return;
		}
		
		// Each descendant's own active flag is set, not only the root's: the root first, then its
		// children depth-first. A child that was switched off earlier is therefore switched back
		// on when the root is activated.
		rootTransform.gameObject.SetActive(active);
		
		for (int i = 0; i < rootTransform.childCount; i ++) {
			SetActiveRecursive(rootTransform.GetChild(i), active);
		}
	}	
	
	public static AudioSource CreateAudioSource(Transform transform, string audioName, float minDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished){
		
		GameObject audioGo = new GameObject(audioName);
		audioGo.transform.position = transform.position;
		audioGo.transform.rotation = transform.rotation;
		audioGo.transform.parent = transform;
		AudioSource audioSource = (AudioSource)audioGo.AddComponent(typeof(AudioSource));
		audioSource.minDistance = minDistance;
		audioSource.volume = volume;
		audioSource.clip = audioClip;
		audioSource.loop = loop;
		
		if(playNow)
			audioSource.Play();
		// The destroy timer runs for audioClip.length seconds from creation, whether or not
		// playNow started the clip.
		if(destroyAfterFinished)
			GameObject.Destroy(audioGo, audioClip.length);
		
		return audioSource;
	}
}
