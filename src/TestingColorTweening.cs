/*
 * Tweens a color from red to green over one second and passes an object array holding the string
 * "2" to each update callback, which logs the color and that entry.
 */
using UnityEngine;

public class TestingColorTweening : MonoBehaviour
{
	private void Start()
	{
		LeanTween.value(base.gameObject, Color.red, Color.green, 1f).setOnUpdate(this.OnTweenUpdate).setOnUpdateParam(new object[] { string.Empty + 2 });
	}

	private void OnTweenUpdate(Color update, object obj)
	{
		object[] array = obj as object[];
		Debug.Log("update:" + update + " obj:" + array[0]);
	}
}
