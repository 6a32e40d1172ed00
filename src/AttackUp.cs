/*
 * Holding Page Down shows the attackUp object and sets attack_top on the Player1_sprite animator.
 * Releasing it hides the object and clears the flag again.
 */
using UnityEngine;

public class AttackUp : MonoBehaviour {
	public GameObject player;
	public GameObject attackUp;
	void Start () 
	{
		player = GameObject.Find ("Player1_sprite");
		player.GetComponent<Animator>();
	}
	

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.PageDown)) { 
			attackUp.SetActive (true);
			player.GetComponent<Animator>().SetBool ("attack_top", true);
		} else if (Input.GetKeyUp (KeyCode.PageDown)) {
			attackUp.SetActive (false);
			player.GetComponent<Animator>().SetBool ("attack_top", false);
		}
		
	}

}
