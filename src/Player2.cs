/*
 * Drives the second player. It reads the Horizontal1 axis to set horizontal velocity, jumps on W
 * when its ground check reports grounded, turns the sprite to face the direction of movement, and
 * tracks health. Damage lowers health and plays a clip. At zero or below, Die stops both players
 * and the fart damage, marks Player1 as the winner, and Intro is loaded four seconds later.
 */
using UnityEngine;

public class Player2 : MonoBehaviour
{
	public Player2 move2;
	public AttackRight attackright;
	public AttackUp1 attackup2;
	public AudioClip[] audioClip;
	public float maxSpeed = 10f;
	public float move;
	public float jump;
	public float jumpForce = 0f;
	
	private Animator anim;
	
	
	private GameObject player2;
	private GameObject player;
	
	private bool facingRight = true;
	public bool grounded = false;
	
	public int maxHealth = 4;
	public int curHealth;
	
	void Start () 
	{
		move2 = GetComponent<Player2>();
		attackright = GetComponent<AttackRight>();
		attackup2 = GetComponent<AttackUp1>();
		
		player2 = GameObject.Find ("Player2_sprite");
		player = GameObject.Find ("Player1_sprite");
		
		anim = player2.GetComponent<Animator>();
		
		curHealth = maxHealth;

	}


	void FixedUpdate () 
	{
		move = Input.GetAxis("Horizontal1");
	
	}
	
	void Update () 
	{
		anim.SetBool ("grounded1", grounded);
		anim.SetFloat ("speed1", Mathf.Abs(Input.GetAxis("Horizontal1")));
		if (Input.GetKeyDown(KeyCode.W)  && grounded)
		{
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpForce);
		}
		
		// Only the x velocity is replaced, and y is kept, so gravity and jump forces still act.
		GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
		
		if (move > 0 && !facingRight)
			Flip ();
		else if (move < 0 && facingRight)
			Flip ();
		
		// Health is capped at maxHealth after any change.
		if(curHealth > maxHealth)
		{
			curHealth = maxHealth;
		}
		if (curHealth < 1)
		{
			// Die disables this component, so Update stops and the death steps run only once.
			Die();
			Invoke("ChangeLevel",4);
		}
		

	}
	
	void Flip()
	{
		facingRight = !facingRight;
		// Negating the x scale mirrors the sprite and its children.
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
		player.GetComponent<Animator>().SetBool ("win", true);
		GameObject.FindGameObjectWithTag
			("Player1").GetComponent<Player1> ().enabled = false;
		GameObject.FindGameObjectWithTag
			("Player1").GetComponent<AttackUp> ().enabled = false;
		GameObject.FindGameObjectWithTag
			("Player1").GetComponent<AttackLeft> ().enabled = false;
		GameObject.Find ("fartdamage").GetComponent<Fart> ().enabled = false;
		attackright.enabled =false;
		attackup2.enabled = false;
		move2.enabled = false;
		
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
