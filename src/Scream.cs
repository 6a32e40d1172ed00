/*
 * Plays the first clip on this object's AudioSource once when the object starts.
 */
using UnityEngine;

public class Scream : MonoBehaviour {
	public AudioClip[] audioClip;
	// Use this for initialization
	void Start () {
		PlaySound (0);
	}

	private void PlaySound(int clip)
	{
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = audioClip[clip];
		audio.Play();
	}
}
