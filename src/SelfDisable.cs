/*
 * Deactivates its GameObject only while isUsing is set, clearing the flag so a repeated Disable
 * does nothing.
 */
using UnityEngine;

public class SelfDisable : MonoBehaviour {

	public bool isUsing = false;

	public void Disable()
	{
		if (!isUsing)
			return;
		isUsing = false;
		GameHelper.SetActive(this.gameObject, false);
	}
}
