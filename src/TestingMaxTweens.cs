/*
 * Limits LeanTween to 20 tweens in Awake, then creates one cube per frame for the first 20 frames,
 * each moving to x 100 over two seconds after a short delay. Time scale is set to 0 every frame,
 * so the tweens advance on estimated real time instead of scaled time.
 */
using System;
using UnityEngine;

public class TestingMaxTweens : MonoBehaviour
{
	private int tweenIter;

	private void Awake()
	{
		LeanTween.init(20);
	}

	private void Update()
	{
		if (this.tweenIter < 20)
		{
			GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
			UnityEngine.Object.Destroy(cube.GetComponent(typeof(BoxCollider)));
			LeanTween.moveX(cube, 100f, 2f).setUseEstimatedTime(true).setOnComplete(delegate()
			{
				Debug.Log("finishes Time:" + Time.timeScale);
			}).setDelay(0.1f);
			this.tweenIter++;
		}
		Time.timeScale = 0f;
	}
}
