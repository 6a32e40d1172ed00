/*
 * Marks the parent Player2 as grounded while any collider overlaps this trigger, and clears it on
 * exit.
 */
using UnityEngine;

public class GroundCheck1 : MonoBehaviour
{
	
	private Player2 player;
	
	void Start()
	{
		player = gameObject.GetComponentInParent<Player2>();
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		player.grounded = true;
		
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		// Setting true on every step of overlap restores grounded after one collider exits while
		// another still touches.
		player.grounded = true;
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		player.grounded = false;
	}
}
