/*
 * Places cube1 ten units up, then tweens it down to y 0 over one second with quartic easing,
 * logging each step and the end position.
 */
using UnityEngine;

public class Testing243 : MonoBehaviour
{
	public GameObject cube1;

	void Start()
	{
		this.cube1.transform.localPosition = new Vector3(0f, 10f, -10f);
		LeanTween.move(this.cube1, new Vector3(0f, 0f, -10f), 1f).setEaseInOutQuart().setOnUpdate(delegate(Vector3 val)
		{
			Debug.Log("val:" + val);
		}).setOnComplete(delegate()
		{
			Debug.Log("cube1 end pos:" + this.cube1.transform.position);
		});
	}

	void Update()
	{
	}
}
