/*
 * Holding V shows the attackRight object and sets attack_side1 on the Player2_sprite animator.
 * Releasing V hides it and clears the flag. No sound is played here.
 */
using UnityEngine;

public class AttackRight : MonoBehaviour {
	public GameObject attackRight; 
 	public GameObject player;
	
	void Start () 
	{
		player = GameObject.Find ("Player2_sprite");
		player.GetComponent<Animator>();
	}
	

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.V)) {
			attackRight.SetActive (true);
			player.GetComponent<Animator>().SetBool ("attack_side1", true);
		} else if (Input.GetKeyUp (KeyCode.V)) {
			attackRight.SetActive (false);
			player.GetComponent<Animator>().SetBool ("attack_side1", false);
		}

		
	}
}
