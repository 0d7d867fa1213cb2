/*
 * Cycles weather through three PlayerPrefs states, 0, 1 and 2. Each frame it shows the evening or
 * night objects, sets the skybox and eases ambient and light intensity toward that state's
 * targets. The countdown timeLeft starts from its Inspector value; whenever it drops below 0,
 * NextWeather resets it to 100 and advances the state. Skyboxes change only while timeLeft is
 * under 50, so each new state keeps the old sky for about its first 50 seconds.
 */
using UnityEngine;


	public class EnivironmentChange : MonoBehaviour {

		public GameObject Evening;
		public GameObject night;
		public GameObject lightsettings;
		public Material skybox1;
		public Material skybox2;
		public Material skybox3;
		public float timeLeft ;
		public GameObject Rain;
		

		void Start()
		{
		
			// Each scene starts in state 0, whatever value was stored before.
			PlayerPrefs.SetInt ("weather", 0);
		
		}
		
		void Update()
		{

				if(PlayerPrefs.GetInt ("weather")==0)
				{
					Evening.SetActive(false);
					night.SetActive(false);
					
					
					
					if(timeLeft<50)
					{
						
						RenderSettings.skybox =skybox2;
						
					}
					
					
					// Lerp with t = deltaTime/5 closes roughly a fifth of the remaining gap each
					// second, e.g. t is about 0.0033 per frame at 60 fps.
					RenderSettings.ambientIntensity = Mathf.Lerp(RenderSettings.ambientIntensity, 2.18f, (Time.deltaTime /5 ));
					lightsettings.GetComponent<Light>().intensity = Mathf.Lerp(lightsettings.GetComponent<Light>().intensity, 1.2f, (Time.deltaTime / 5));
					
					Rain.SetActive(false);
				}
				
				
				
				
				else 	if(PlayerPrefs.GetInt ("weather")==1)
				{
					Evening.SetActive(true);
					night.SetActive(false);
					
					
					
					if(timeLeft<50)
					{
						
						RenderSettings.skybox =skybox3;
						
					}
					
					
					RenderSettings.ambientIntensity = Mathf.Lerp(RenderSettings.ambientIntensity, 1.18f, (Time.deltaTime /5 ));
					lightsettings.GetComponent<Light>().intensity = Mathf.Lerp(lightsettings.GetComponent<Light>().intensity, 0.6f, (Time.deltaTime / 5));
					
					
					
					int rainfall = Random.Range(0, 1);
					
					if(rainfall==0)
					{
						
						Rain.SetActive(true);
						
					}
					
					else
					{
						Rain.SetActive(false);
					}
					
					
				}
				
				else if(PlayerPrefs.GetInt ("weather")==2)
				{
					
					Evening.SetActive(false);
					night.SetActive(true);
					
					
					
					if(timeLeft<50)
					{
						
						RenderSettings.skybox =skybox1;
						
					}
					
					
					// Here t equals Time.deltaTime, so night ambient eases about five times faster
					// than the other intensity changes.
					RenderSettings.ambientIntensity = Mathf.Lerp(RenderSettings.ambientIntensity, 0.61f, (Time.deltaTime *5 / 5));
					
					
					lightsettings.GetComponent<Light>().intensity = Mathf.Lerp(lightsettings.GetComponent<Light>().intensity, 0.3f, (Time.deltaTime / 5));
					
					
					int rainfall = Random.Range(0, 1);
					
					if(rainfall==0)
					{
						
						Rain.SetActive(true);
						
					}
					
					else
					{
						Rain.SetActive(false);
					}
					
					
					
				}
				
				
				else 
				{
					
					
					// Any other stored value falls back to state 0 on the next frame.
					PlayerPrefs.SetInt ("weather",0);
					
				}
				
				
				
				// The countdown uses scaled time, so it halts while pausebutton has Time.timeScale
				// at 0.
				timeLeft -= Time.deltaTime;
				



			
			if (timeLeft<0){
				
				NextWeather();
				
			}
			
		}
		
		
		/// <summary>
		/// Moves the weather on: 0 to 1 to 2, then back to 0, every 100 seconds.
		/// </summary>
		void NextWeather () {
			
			timeLeft=100f;
			
			
			if(PlayerPrefs.GetInt ("weather")<2)
			{
				
				PlayerPrefs.SetInt ("weather",PlayerPrefs.GetInt ("weather")+1 );
			}
			
			else
			{
				
				PlayerPrefs.SetInt ("weather",0);
				
			}
			
			
			
			
			
		}
		
		
	
	}
