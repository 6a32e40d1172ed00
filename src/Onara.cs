using UnityEngine;

public class Onara : MonoBehaviour {
	
	public AudioClip[] audioClip;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The index must exist in audioClip, and the object needs an AudioSource.
	/// </summary>
	private void PlaySound(int clip)
	{
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = audioClip[clip];
		audio.Play();
	}
}
