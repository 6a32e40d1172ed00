/*
 * Damages each player by one when they enter this trigger, with a separate cooldown for each
 * player.
 */
using UnityEngine;

public class Fart : MonoBehaviour
{
	
	private Player1 player;
	private Player2 player2;
	float timer1 = 1.0f;
	float timer2 = 1.0f;
	
	//transform damage to player && delay
	void Start()
	{
		player = GameObject.FindGameObjectWithTag
			("Player1").GetComponent<Player1>();
		player2 = GameObject.FindGameObjectWithTag
			("Player2").GetComponent<Player2>();
	}

	void Update()
	{
		// Each timer counts down and is clamped to 0, so a hit lands only at exactly 0. A hit adds
		// 2, so the next hit on that player needs two more seconds. The first hit needs one second
		// from start.
		timer1 -= Time.deltaTime;
		timer2 -= Time.deltaTime;
		
		if(timer1 <= 0)
		{
			timer1 = 0;
		}
		
		if(timer2 <= 0)
		{
			timer2 = 0;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.CompareTag("Player1") && timer1 == 0)
		{
			player.Damage(1);
			timer1 += 2;
		}
		
		if(col.CompareTag("Player2") && timer2 == 0)
		{
			player2.Damage(1);
			timer2 += 2;
		}
		
	}
	
}
