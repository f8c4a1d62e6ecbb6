/*
 * Centre ball that sets the line width of all child LineRenderers and pushes its children out to a
 * chosen radius.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallCenter : BallBase {
	List<LineRenderer> childBallList = new List<LineRenderer> ();

	public void SetRendererWidth(float width){
		childBallList.Clear ();
		childBallList.AddRange (GetComponentsInChildren<LineRenderer> ());
		for (int i = 0; i < childBallList.Count; i++) {
			childBallList [i].SetWidth (width, width);
		}

	}
	public void SetRadius(float radius){
		for (int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild (i);
			// Each child keeps its direction from the centre; a child sitting exactly at the
			// centre has a zero direction and stays put.
			Vector3 direction = (child.position - transform.position).normalized;
			child.position = transform.position + direction * radius;
		}
	}
}
