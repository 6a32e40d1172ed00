/*
 * Holding the down arrow shows the attackLeft object and sets the attack_side flag on the
 * Player1_sprite animator. Releasing it hides the object and clears the flag. Each press also
 * plays the first audio clip.
 */
using UnityEngine;

public class AttackLeft : MonoBehaviour
{
	public GameObject attackLeft; 
	public GameObject player; 
	public AudioClip[] audioClip;
	void Start () 
	{
		player = GameObject.Find ("Player1_sprite");
		player.GetComponent<Animator>();
	}

	void Update () 
	 {
	if (Input.GetKeyDown (KeyCode.DownArrow)) {
					attackLeft.SetActive (true);
					player.GetComponent<Animator> ().SetBool ("attack_side", true);
				PlaySound(0);
			} else if (Input.GetKeyUp (KeyCode.DownArrow)) {
					attackLeft.SetActive (false);
					player.GetComponent<Animator> ().SetBool ("attack_side", false);
			}
	}
	
	private void PlaySound(int clip)
	{
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = audioClip[clip];
		audio.Play();
	}
}
