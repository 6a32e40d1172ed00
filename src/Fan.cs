/*
 * While something stays in contact, a Player-tagged object makes this collider solid and pushes
 * this object's own Rigidbody2D upward. Anything else turns the collider into a trigger.
 */
using UnityEngine;

public class Fan : MonoBehaviour {
	public Collider2D fan;
	public float force = 5f;

	// Use this for initialization
	void Start () {
		fan = GetComponent<Collider2D> ();
	}

	void OnCollisionStay2D(Collision2D other) {
		Debug.Log ("0");
		if (other.gameObject.tag == "Player") {
			fan.isTrigger = false;
			Debug.Log ("1");
			GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 80);
		} 
		else {
			Debug.Log ("2");
			fan.isTrigger = true;

		}
	}
}
