/*
 * Pre-creates a fixed number of SelfDisable instances of one prefab and hands them out by their
 * isUsing flag. Awake builds them at a distant stack position and deactivates them.
 * GetNextAvailiableInstance claims the first free one in index order and activates it, returning
 * null when all of them are in use.
 */
using UnityEngine;

public class ObjectPooling : MonoBehaviour {

	public SelfDisable ObjectPrefab;
	public int maximumInstanceCount = 15;
	private Vector3 stackPosition = new Vector3(-9999, -9999, -9999);
	private SelfDisable[] objectPooling;
	private SelfDisable tempDestroy;

	private void Awake()
	{
		objectPooling = new SelfDisable[maximumInstanceCount];
		for (int i = 0; i < maximumInstanceCount; i++) 
		{
			SelfDisable _selfObj = Instantiate(ObjectPrefab, stackPosition, Quaternion.identity) as SelfDisable;
			_selfObj.name = ObjectPrefab.name;
			// Each instance is tilted -90 degrees about x before it goes into the pool.
			_selfObj.transform.localEulerAngles = new Vector3(-90, 0, 0);
			GameHelper.SetActive(_selfObj, false);
			objectPooling[i] = _selfObj;
			objectPooling[i].isUsing = false;
		}
	}

	public void DisableAll()
	{
		for(int i=0; i<maximumInstanceCount; i++)
		{
			if(objectPooling [i] == null)
				continue;
			objectPooling[i].Disable();
		}
	}

	public SelfDisable GetNextAvailiableInstance ()
	{
		for (int i = 0; i < maximumInstanceCount; i++) 
		{
			if(objectPooling[i].isUsing == false)  // If the pooled instance is free
			{
				objectPooling[i].isUsing = true;  	// Set the object to be active
				GameHelper.SetActive (objectPooling[i], true);
				return objectPooling[i];   
			}
		}
		
		return null;
	}
}
