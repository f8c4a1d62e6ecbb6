/*
 * Generic base that keeps the first awakened component as the shared Instance, destroys the
 * GameObject of any later duplicate, and clears the registration only when the registered instance
 * is destroyed.
 */
using UnityEngine;

public abstract class Singleton <T> : MonoBehaviour where T : Singleton<T> {


	private static Singleton<T> _instance;
	public static T Instance{ get { return (T)_instance; } }

    public static bool Exist { get; private set; }

	protected virtual void Awake()
	{
		if (_instance == null) {
			_instance = this;
            Exist = true;
        } else if (_instance != this) {
			Debug.LogWarning ("There is already an instance created :" + _instance.name);
			Destroy (this.gameObject);
		}
	}

	protected virtual void OnDestroy()
	{
		if (_instance == this) {
			_instance = null;
		    Exist = false;
        }
	}
}
