/*
 * Creates two opposing two-second move tweens on this object at Start, pauses both at once and
 * keeps their ids. Pressing A resumes the tween toward (100, 100, 100), and pressing D resumes the
 * one back to the origin.
 */
using UnityEngine;

public class TestingIssue : MonoBehaviour
{
	private LTDescr lt;

	private LTDescr ff;

	private int id;

	private int fid;

	private void Start()
	{
		LeanTween.init();
		this.lt = LeanTween.move(base.gameObject, 100f * Vector3.one, 2f);
		this.id = this.lt.id;
		LeanTween.pause(this.id);
		this.ff = LeanTween.move(base.gameObject, Vector3.zero, 2f);
		this.fid = this.ff.id;
		LeanTween.pause(this.fid);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			LeanTween.resume(this.id);
		}
		if (Input.GetKeyDown(KeyCode.D))
		{
			LeanTween.resume(this.fid);
		}
	}
}
