/*
 * Removes itself in Start; in the editor it draws a translucent red unit cube, solid and wired,
 * following the object's transform.
 */
using UnityEngine;

public class worldCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(this);
	}
	
	void OnDrawGizmos () {
		Gizmos.matrix = gameObject.transform.localToWorldMatrix;
		Gizmos.color = new Color (1.0f, 0.0f, 0.0f, 0.25f);
		Gizmos.DrawCube (Vector3.zero, Vector3.one);
		Gizmos.color = new Color (1.0f, 0.0f, 0.0f, 0.25f);
		Gizmos.DrawWireCube (Vector3.zero, Vector3.one); 
	}	
}
