/*
 * Stretches the optional background planes to fill the camera's 2D world-space view once at Start,
 * using the Camera cached in Awake.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
	public GameObject planeBg;

	public GameObject planeTextureBg;

	private Camera mCamera;

	private void Awake()
	{
		this.mCamera = base.GetComponent<Camera>();
	}

	private void Start()
	{
		if (this.mCamera == null)
		{
			return;
		}
		float width;
		float height;
		GameHelper.GetWorldCamera2DWH(this.mCamera, true, out width, out height);
		Debug.Log("camera " + base.gameObject.name + ": width=" + width + "  height=" + height);
		if (this.planeBg != null)
		{
			// A Unity plane is 10 units across at scale 1 and lies in X/Z, so a 20 by 12 view
			// gives scale 2, 1, 1.2.
			this.planeBg.transform.localScale = new Vector3(width / 10f, 1f, height / 10f);
		}
		if (this.planeTextureBg != null)
		{
			this.planeTextureBg.transform.localScale = new Vector3(width / 10f, 1f, height / 10f);
		}
	}
}
