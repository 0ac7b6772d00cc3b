/*
 * Each frame, copies the position and rotation of the scene object found by name onto this object,
 * if such an object exists, so this object rides along with it.
 */
using UnityEngine;

[System.Serializable]
public class folowHeli : MonoBehaviour {

	private GameObject targetHeli;

    public folowHeli()
    {

    }

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {

        // When no object matches the name, this object keeps its last pose.
        if (GameObject.Find("Apache(Clone)"))
        {
            targetHeli = GameObject.Find("Apache(Clone)");
            
            transform.position = targetHeli.transform.position;
            transform.rotation = targetHeli.transform.rotation;
        }
	}
}
