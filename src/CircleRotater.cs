using UnityEngine;

public class CircleRotater : MonoBehaviour {
	public float speed = 10f;
	float angle = 0;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second, frame-rate independent: speed 10 turns 10 degrees a second.
		angle += speed * Time.deltaTime;
		transform.localEulerAngles = new Vector3 (0, 0, angle);
	}
}
