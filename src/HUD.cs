/*
 * Each frame, shows each player's heart sprite, chosen by that player's current health.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
	public Sprite[] HealthSprites;
	public Image HeartsUI;
	
	public Sprite[] HealthSprites2;
	public Image HeartsUI2;
	private Player1 player;
	private Player2 player2;
	
	void Start()
	{
		player = GameObject.FindGameObjectWithTag
			("Player1").GetComponent<Player1>();
		player2 = GameObject.FindGameObjectWithTag
			("Player2").GetComponent<Player2>();
	}
	
	void Update()
	{
		// curHealth is used as the array index, so each array needs an entry for every health
		// value from 0 to maxHealth, for example five sprites for a maximum of 4.
		HeartsUI.sprite = HealthSprites[player.curHealth];
		HeartsUI2.sprite = HealthSprites2[player2.curHealth];
	}
}
