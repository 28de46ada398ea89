/*
 * On Start, saves progress for levelID unless it is already 33; any ID other than 2 or 3 saves the
 * bonus entry.
 */
using UnityEngine;

public class SaveMe : MonoBehaviour {
	SaveGame saveGame = new SaveGame();
	public int levelID=0;
	
	void Start (){
		switch (levelID) {
			case 2 :
				if (saveGame.LevelTwo!= 33){saveGame.SaveTwo();}
				break;
			case 3 :
				if (saveGame.LevelEnd!= 33){saveGame.SaveEnd();}
				break;
			default:
				if (saveGame.LevelBonus_playable!= 33){saveGame.SaveBonus_playable();}
				break;
		}
	}
	
}
