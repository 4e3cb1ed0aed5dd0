/*
 * Unlocks or locks one level button from the saved progress, and its click stores the chosen
 * mission and loads the game scene. maxMission is first raised to currentMission, so a mission
 * reached through Win is always unlocked.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	
	public int LevelNumber;
	public UnityEngine.UI.Text TextLevelNumber;
	public Sprite SpriteButtonOpened;
	public Sprite SpriteButtonLocked;
	public GameObject[] StarsOpened;
	public GameObject[] StarsLocked;


	void Start () {
		if(PlayerPrefs.GetInt("maxMission") <= PlayerPrefs.GetInt("currentMission")){
				PlayerPrefs.SetInt("maxMission", PlayerPrefs.GetInt("currentMission"));
			}
		// Every pass overwrites the button, so the last one, i = maxMission, decides. With
		// maxMission 2, levels 0 to 2 open and 3 stays locked.
		for(int i=0; i<= PlayerPrefs.GetInt("maxMission"); i++){
		
		if(LevelNumber <= i)
		{
			gameObject.GetComponent<UnityEngine.UI.Image>().sprite = SpriteButtonOpened;
			TextLevelNumber.text = (LevelNumber+1).ToString();
			gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		else{
			gameObject.GetComponent<UnityEngine.UI.Image>().sprite = SpriteButtonLocked;
			TextLevelNumber.text = string.Empty;
			gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
		}	
		}
	}


	/// <summary>
	/// GControler reads currentMission from PlayerPrefs when the game scene loads.
	/// </summary>
	public void LoadGame(int n){
		
		PlayerPrefs.SetInt("currentMission", n);
		
		 Application.LoadLevel(1);
	}

}
