/*
 * Moves player 1 from the arrow keys, flips its facing, jumps while grounded and ends the round
 * when its health runs out. FixedUpdate samples the axis into move, and Update turns move into
 * velocity. Damage only lowers health; the next Update clamps it and, at zero or below, runs Die
 * and schedules ChangeLevel.
 */
using UnityEngine;

/// <summary>
/// Player 1 handles movement, jumping, facing, health and the win/lose hand-off for this side.
/// </summary>
public class Player1 : MonoBehaviour
{
	public Player1 move1;
	public AttackLeft attackleft;
	public AttackUp attackup;
	public AudioClip[] audioClip;
	public float maxSpeed = 10f;
	public float move;
	public float jump;
	public float jumpForce = 0f;
	
	private Animator anim;
	
	
	private GameObject player;
	private GameObject player2;
	
	private bool facingRight = true;
	public bool grounded = false;
	
	public int maxHealth = 4;
	public int curHealth;
	
	void Start () 
	{
		// This is a handle on this very script, which Die disables.
		move1 = GetComponent<Player1>();
		attackleft = GetComponent<AttackLeft>();
		attackup = GetComponent<AttackUp>();
		
		player = GameObject.Find ("Player1_sprite");
		player2 = GameObject.Find ("Player2_sprite");
		
		anim = player.GetComponent<Animator>();
		
		curHealth = maxHealth;

	}


	void FixedUpdate () 
	{
		// The host skips this step while the time scale is 0, so move keeps its last value when
		// paused.
		move = Input.GetAxis("Horizontal");
	
	}
	
	void Update () 
	{
		anim.SetBool ("grounded", grounded);
		anim.SetFloat ("speed", Mathf.Abs(Input.GetAxis("Horizontal")));
		// GetKeyDown holds only on the frame the key goes down, so keeping the key held jumps
		// once.
		if (Input.GetKeyDown(KeyCode.UpArrow)  && grounded)
		{
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpForce);
		}
		
		// Vertical speed is kept and horizontal speed is set, so move 1 gives 10.
		GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
		
		if (move > 0 && !facingRight)
			Flip ();
		else if (move < 0 && facingRight)
			Flip ();
		
		// Negative damage heals, so health above the maximum is cut back; 3 plus 3 gives 4.
		if(curHealth > maxHealth)
		{
			curHealth = maxHealth;
		}
		if (curHealth < 1)
		{
			Die();
			// Die disables this script, so the change is scheduled once. Invoked methods still run
			// on a disabled script, here four seconds later.
			Invoke("ChangeLevel",4);
		}
		

	}
	
	void Flip()
	{
		facingRight = !facingRight;
		Vector3 scale = transform.localScale;
		scale.x *= -1;
		transform.localScale = scale;
		
	}
	
	public void Damage(int dmg)
	{
		curHealth -= dmg;
		PlaySound(0);

	}
	
	private void Die()
	{
		PlaySound(1);
		anim.SetBool ("isDead", true);
		player2.GetComponent<Animator>().SetBool ("win", true);
		GameObject.FindGameObjectWithTag
			("Player2").GetComponent<Player2> ().enabled = false;
		GameObject.FindGameObjectWithTag
			("Player2").GetComponent<AttackRight> ().enabled = false;
		GameObject.FindGameObjectWithTag
			("Player2").GetComponent<AttackUp1> ().enabled = false;
		GameObject.Find ("fartdamage").GetComponent<Fart> ().enabled = false;
		attackleft.enabled =false;
		attackup.enabled = false;
		move1.enabled = false;
		
	}
	
	private void PlaySound(int clip)
	{
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = audioClip[clip];
		audio.Play();
	}
	
	private void ChangeLevel()
	{
		Application.LoadLevel("Intro");
	}
	
}
