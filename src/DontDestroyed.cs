/*
 * Keeps its GameObject across scene loads and destroys it on quit.
 */
using UnityEngine;

public class DontDestroyed : MonoBehaviour
{
	private void Awake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
	}

	private void OnApplicationQuit()
	{
		Object.Destroy(base.gameObject);
	}
}
