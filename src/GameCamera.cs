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
		// Without a Camera component there is nothing to measure, and the backgrounds keep their
		// scale.
		if (this.mCamera == null)
		{
			return;
		}
		float num = 0f;
		float num2 = 0f;
		GameHelper.GetWorldCamera2DWH(this.mCamera, true, out num, out num2);
		Debug.Log(string.Concat(new object[]
		{
			"camera ",
			base.gameObject.name,
			": width=",
			num,
			"  height=",
			num2
		}));
		if (this.planeBg != null)
		{
			// A Unity plane primitive is 10 units across in X and Z, so width 20 gives scale 2 and
			// the plane fills the view. Y stays 1 because the plane is flat.
			this.planeBg.transform.localScale = new Vector3(num / 10f, 1f, num2 / 10f);
		}
		if (this.planeTextureBg != null)
		{
			this.planeTextureBg.transform.localScale = new Vector3(num / 10f, 1f, num2 / 10f);
		}
	}
}
