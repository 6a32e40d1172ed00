/*
 * Holding B shows the attackUp1 object and sets attack_top1 on the Player2_sprite animator.
 * Releasing B hides the object and clears that flag.
 */
using UnityEngine;

public class AttackUp1 : MonoBehaviour {
	public GameObject player;
	public GameObject attackUp1;
	void Start () 
	{
		player = GameObject.Find ("Player2_sprite");
		player.GetComponent<Animator>();
	}
	
	
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.B)) {   
			attackUp1.SetActive (true);
			player.GetComponent<Animator>().SetBool ("attack_top1", true);
		} else if (Input.GetKeyUp (KeyCode.B)) {
			attackUp1.SetActive (false);
			player.GetComponent<Animator>().SetBool ("attack_top1", false);
		}
		
	}

}
