using UnityEngine;

public class Platform : MonoBehaviour
{
	public bool isUsing;

	private bool isDismiss = false;

	private float vy;

	public Vector3 stackPosition;

	public GameObject textureObject;

	public void Initialize(Material[] materials, int materialIndex, Vector3 position, Vector3 localScale)
	{
		GameHelper.SetActive(base.gameObject, true);
		base.transform.position = position;
		base.transform.localScale = localScale;
		this.isUsing = true;
		this.isDismiss = false;
		// An index outside the array keeps the current material.
		if (materials != null && materialIndex >= 0 && materialIndex < materials.Length)
		{
			this.textureObject.GetComponent<Renderer>().sharedMaterial = materials[materialIndex];
		}
		// This changes the renderer's own copy of the material, so other platforms keep theirs.
		// Tiling x/y keeps the texture square; x 4 and y 0.5 give 8 repeats, and y must not be 0.
		this.textureObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(localScale.x / localScale.y, 1f));
	}

	public void Dismiss()
	{
		this.isDismiss = true;
		// The fall starts from rest on every dismissal.
		this.vy = 0f;
	}

	private void Update()
	{
		if (!this.isUsing || !this.isDismiss)
		{
			return;
		}
		// The fall is integrated by hand with gravity, not with a Rigidbody.
		this.vy += Physics.gravity.y * Time.deltaTime;
		base.transform.position += new Vector3(0f, this.vy * Time.deltaTime, 0f);
	}

	public void Disable()
	{
		GameHelper.SetActive(base.gameObject, false);
		// The platform parks at stackPosition while inactive so it can be reused by Initialize.
		base.transform.position = this.stackPosition;
		this.isUsing = false;
		this.isDismiss = false;
	}
}
