/*
 * Spins the object about its own up axis at speed degrees per second.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour
{
	public float speed = 10f;

	public Vector3 direction = new Vector3(0f, 1f, 0f);

	private void Update()
	{
		base.transform.Rotate(Vector3.up * this.speed * Time.deltaTime);
	}
}
