/*
 * Starts a ten-second move on go, jumps it to five seconds in by setting passed and applying it
 * now, and then pauses it. Update resumes it once five seconds of unscaled time have passed, and
 * set keeps that to a single resume. go2 gets punch-eased scale tweens toward 1.5 times its size
 * on each axis.
 */
using UnityEngine;

public class TestingIssue2 : MonoBehaviour
{
	public RectTransform rect;

	public GameObject go;

	public GameObject go2;

	private LTDescr descr;

	private bool set;

	private void Start()
	{
		this.descr = LeanTween.move(this.go, new Vector3(0f, 0f, 100f), 10f);
		this.descr.passed = 5f;
		this.descr.updateNow();
		this.descr.pause();
		LeanTween.scaleX(this.go2, (this.go2.transform.localScale * 1.5f).x, 15f).setEase(LeanTweenType.punch);
		LeanTween.scaleY(this.go2, (this.go2.transform.localScale * 1.5f).y, 15f).setEase(LeanTweenType.punch);
		LeanTween.scaleZ(this.go2, (this.go2.transform.localScale * 1.5f).z, 15f).setEase(LeanTweenType.punch);
	}

	private void Update()
	{
		if (Time.unscaledTime > 5f && !this.set)
		{
			this.set = true;
			this.descr.resume();
			Debug.Log("resuming");
		}
	}
}
