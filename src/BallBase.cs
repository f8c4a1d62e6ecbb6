/*
 * Ball behaviour that tints the child named "ball" and shows a number in an assigned UI Text.
 * LateUpdate moves that label over the ball's screen position each frame. SetNumber must run
 * before SetFontSize or SetNumberVisible, which use the stored label.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallBase : MonoBehaviour {
	Text textNumber;
	CanvasScaler canvasScaler;
	public Transform ballBody;

	virtual public void Awake () {
		ballBody = transform.Find ("ball");
	}
		
	public virtual void SetBallColor(Color color)
	{
		// sharedMaterial is the material shared by every renderer using it, so each ball with that
		// material gets this color.
		ballBody.GetComponent<MeshRenderer> ().sharedMaterial.SetColor ("_Color", color);
	}

	public void SetNumber(Text textNumber, int number, CanvasScaler canvasScaler)
	{
		this.textNumber = textNumber;
		this.canvasScaler = canvasScaler;
		this.textNumber.text = "" + number;
		GameHelper.SetActive (textNumber, true);
	}
	public void SetFontSize(int size){
		textNumber.fontSize = size;
	}
	public void SetNumberVisible(bool visible)
	{
		GameHelper.SetActive (textNumber, visible);
	}
	virtual public void LateUpdate()
	{
		if (textNumber != null && textNumber.IsActive()) {
			textNumber.rectTransform.anchoredPosition = GameHelper.WordToScenePoint (canvasScaler, transform.position);
		}
	}
}
