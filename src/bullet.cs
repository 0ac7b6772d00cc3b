/*
 * Handles a projectile's impact: on any collision it deactivates the object it hit and the
 * Transform r. It then spawns the explosion prefab at this object's position and rotation and
 * destroys the effect after 3 seconds.
 */
using UnityEngine;

[System.Serializable]
public class bullet : MonoBehaviour {
		
	public Transform r;

	public GameObject prefebExplosion;


	// Update is called once per frame
	public virtual void Update () {
		
	}//Update
	
	
	public virtual void OnCollisionEnter(Collision collision) {
        // Objects tagged Container and all other objects go through the same steps.
        if (collision.gameObject.tag == "Container"){
            collision.gameObject.SetActive(false);
            r.gameObject.SetActive(false);

            var newEff = Instantiate(prefebExplosion, transform.position, transform.rotation) as GameObject;
            Destroy(newEff, 3);
        }else{
            collision.gameObject.SetActive(false);
            r.gameObject.SetActive(false);

            var newEff = Instantiate(prefebExplosion, transform.position, transform.rotation) as GameObject;
            Destroy(newEff, 3);
        }
	}//OnCollisionEnter
}
