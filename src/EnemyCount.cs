/*
 * Each frame, shows total cash and the number of objects tagged Enemy. When none remain, it shows
 * 0 and sets missionpassed, which EnemyController reads to complete the level.
 */
using UnityEngine;

public class EnemyCount : MonoBehaviour {

	GameObject[] enemys;

	public UILabel Totalcash;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Totalcash.text = ""+PlayerPrefs.GetInt ("TotalCashEarned");
		
		if(GameObject.FindWithTag ("Enemy")!= null)
		{
			enemys = GameObject.FindGameObjectsWithTag ("Enemy");
			
			
			GetComponent<UILabel>().text = ""+enemys.Length;
		}
		else
		{
			
			GetComponent<UILabel>().text = ""+0;
			PlayerPrefs.SetInt ("missionpassed",1);
			
			
		}
	
	}
}
