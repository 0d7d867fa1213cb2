/*
 * Each frame, checks the player's health and a PlayerPrefs pass flag to end the level as failed or
 * passed, then stores cash and level progress in PlayerPrefs. Five seconds later it loads a
 * results or selection scene. EnemyCount sets missionpassed when no enemies remain, and this
 * script clears it. enemyenable makes sure only one outcome fires, and only once.
 */
using UnityEngine;

using Invector.CharacterController;

public class EnemyController : MonoBehaviour {
	
	public  GameObject Levelcomplete;
	
	public  GameObject LevelFailed;
	
	public  bool enemyenable;
	
	public int[]levelMoney;
	
	public UILabel levelmoneydisplay;
	
	public GameObject cameratutrial;
	
	// Use this for initialization
	void Start () {
		

		// Level index 0 is the first level, so the camera tutorial object is shown only there.
		if (PlayerPrefs.GetInt ("LevelSelected") == 0) {
			
			cameratutrial.SetActive(true);
		} else {
			
			cameratutrial.SetActive(false);
		}
		
		
		
		
		
		enemyenable = true;

		// Resets a pass flag that may remain from a previous level.
		PlayerPrefs.SetInt ("missionpassed",0);
	
	}
	

	
	void Update () {

		if(GameObject.FindGameObjectWithTag ("Player")!=null && GameObject.FindGameObjectWithTag ("Player").GetComponent<vThirdPersonController>()!=null)
		{
			


		
		
		if(GameObject.FindGameObjectWithTag ("Player").GetComponent<vThirdPersonController>().currentHealth <=0 && enemyenable)
		{
			
			
			
			LevelFailed.SetActive (true);
			
			PlayerPrefs.SetInt("LevelResults",0);
			
			Invoke ("mission",5f);
			
			enemyenable = false;
			
			
		}

		}

		if(enemyenable)
		{

		
		if(PlayerPrefs.GetInt("missionpassed")==1)
		{
			
			
			
			// Only a clear of the highest unlocked level pays cash and raises TopLevel; replaying
			// an earlier level just moves LevelSelected forward.
			if(  PlayerPrefs.GetInt("LevelSelected")==PlayerPrefs.GetInt("TopLevel"))
			{
				
				// levelMoney needs an entry for every level index that can be selected; the last level, once cleared, pays 0.
				int money = PlayerPrefs.GetInt("LastLevelCleared")==1 ? 0 : levelMoney[PlayerPrefs.GetInt("LevelSelected")];
				PlayerPrefs.SetInt("LevelCashEarned",money);
				
				
				levelmoneydisplay.text = "" + money;
				PlayerPrefs.SetInt("TotalCashEarned",PlayerPrefs.GetInt("TotalCashEarned") + money);
				
				
				// TopLevel rises to at most 20. Clearing level 20 sets LastLevelCleared instead,
				// so every later clear of it pays 0.
				if(PlayerPrefs.GetInt("TopLevel")<=19)
				{
					PlayerPrefs.SetInt ("TopLevel",PlayerPrefs.GetInt("TopLevel")+1);
					PlayerPrefs.SetInt("LevelSelected",PlayerPrefs.GetInt("TopLevel"));
				}
				else
				{
					PlayerPrefs.SetInt("LastLevelCleared",1);
				}
				
				PlayerPrefs.SetInt ("Levellock",PlayerPrefs.GetInt("TopLevel"));
				
				
			}
			
			
			else
			{
				
				
				PlayerPrefs.SetInt("LevelCashEarned",0);
				levelmoneydisplay.text = ""+0;
				PlayerPrefs.SetInt("LevelSelected",PlayerPrefs.GetInt("LevelSelected")+1);
				
			}
			
			
			Levelcomplete.SetActive (true);
			
			
			PlayerPrefs.SetInt("missionpassed", 0);
			
			Invoke ("mission",5f);
			PlayerPrefs.SetInt("LevelResults",1);
			
			enemyenable = false;
			
		}
		
		else
		{
			
			PlayerPrefs.SetInt("LevelCashEarned",0);
			levelmoneydisplay.text = ""+0;
			
			
		}

		}
	
	}
	
	public void mission()
	{
		// Once TopLevel reaches 20, both a pass and a fail lead to LevelSelection instead of
		// LevelResults.
		if(PlayerPrefs.GetInt ("TopLevel")<=19)
		{
			
			Application.LoadLevel ("LevelResults");
			
		}
		else
		{
			
			Application.LoadLevel("LevelSelection");
			
		}
	}
	
}
