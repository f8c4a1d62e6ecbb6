/*
 * Ball joined to its parent by its own LineRenderer. Setting the color tints both the mesh and the
 * line.
 */
using UnityEngine;

public class BallNormal : BallBase {

	public bool isShooted = false;
	public bool isInPool = false;
	LineRenderer lineRenderer;

	override public void Awake()
	{
		base.Awake ();
		lineRenderer = GetComponent<LineRenderer> ();
	}
	public override void SetBallColor(Color color)
	{
		base.SetBallColor (color);
		lineRenderer.SetColors (color, color);
		lineRenderer.sharedMaterial.SetColor ("_Color", color);
	}

	public void SetLineWidth(float width)
	{
		lineRenderer.SetWidth (width, width);
	}

	public void ShowLine(bool visible)
	{
		lineRenderer.enabled = visible;
	}
	public override void LateUpdate()
	{
		base.LateUpdate ();
		// Point 1 follows the parent so the line runs from the ball to its parent; with no parent
		// both points coincide and the line has no length.
		if (transform.parent != null)
			lineRenderer.SetPosition (1, transform.parent.position);
		else
			lineRenderer.SetPosition (1, transform.position);
		lineRenderer.SetPosition (0, transform.position);
	}
}
