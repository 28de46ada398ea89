/*
 * On start, if the Bonus_Base flag is set or LevelTwo isn't 33, saves the bonus flag, hides boot,
 * moves the player here and removes itself.
 */
using UnityEngine;

public class StartUnnormal : MonoBehaviour 
{
	public Transform player;
	public Transform boot;
	
	private Bonus_Base bonusBase = new Bonus_Base();
	private SaveGame saveGame = new SaveGame();
	
	// Use this for initialization
	void Start () 
	{
		if(bonusBase.StartUnnormal || saveGame.LevelTwo != 33)
		{
			saveGame.SaveBonus();
			boot.renderer.enabled = false;
			player.transform.position = this.transform.position;
			Destroy(gameObject);
		}
	}
}
