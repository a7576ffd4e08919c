/*
 * A shop screen that steps through six horse models with previous and next buttons by changing
 * which one is active. The confirm button saves the index of the first active horse as "horse" and
 * loads the scene for the current "type": 1 is normal, 2 is hurdles, 3 is time trial. The back
 * button sets "back" and returns to the menu, and music plays only when "sound" is 0.
 */
using UnityEngine;
using System.Collections.Generic;
public class shophorses : MonoBehaviour {
	public GameObject[] horses;
	public GUITexture[] shopgui;
	static readonly Dictionary<string, string> appIds = new Dictionary<string, string>() {
		{"Android", "YOUR_ANDROID_APP_ID"}, 
		{"IOS", "YOUR_IOS_APP_ID"}
	};
	void Awake () {
		for(int i=0;i<horses.Length;i++){
			// Sets every model's animation to loop for the preview.
			horses[i].GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}
		if(PlayerPrefs.GetInt("sound") == 0)
			GetComponent<AudioSource>().Play();
		
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0)){
			if(shopgui[0].HitTest(Input.mousePosition)){
				// Previous scans down from index 5 and swaps the first active horse for the one
				// below it; reaching index 0 stops the scan, so horse 0 stays put. For example, if
				// horse 3 is active, horse 2 is shown.
				for(int i=5;i>=0;i--){
					if(i==0){
						    break;
					}
					if(horses[i].activeInHierarchy){
						horses[i].SetActive (false);
						horses[i-1].SetActive(true);
						 break;
					}
				}
			}
			else if(shopgui[1].HitTest(Input.mousePosition)){
				// Next scans indexes 0 to 4 and swaps the first active horse for the one above it;
				// if horse 5 is active, nothing matches and it stays shown.
				for(int i=0;i<5;i++){
					if(horses[i].activeInHierarchy){
						horses[i].SetActive (false);
						horses[i+1].SetActive(true);
						break;
					}
				}
			}
			// This is a separate if, so the same click is also tested against confirm after
			// previous or next. shopgui[3] is tested only when the click misses confirm.
			if(shopgui[4].HitTest(Input.mousePosition)){
				// The lowest active index wins. With a type other than 1 to 3, the choice is saved
				// but no scene loads.
				if(horses[0].activeInHierarchy){
					PlayerPrefs.SetInt("horse",0);
					PlayerPrefs.Save();
					if(PlayerPrefs.GetInt("type")==1){
						Application.LoadLevel("game_normal");
						
					}
					else if(PlayerPrefs.GetInt("type")==2){
						Application.LoadLevel("game_hurdles");
					}
					else if(PlayerPrefs.GetInt("type")==3){
						Application.LoadLevel("time_trial");
					}
				}
				else if(horses[1].activeInHierarchy){
					PlayerPrefs.SetInt("horse",1);
					PlayerPrefs.Save ();
					if(PlayerPrefs.GetInt("type")==1){
						Application.LoadLevel("game_normal");
						
					}
					else if(PlayerPrefs.GetInt("type")==2){
						Application.LoadLevel("game_hurdles");
					}
					else if(PlayerPrefs.GetInt("type")==3){
						Application.LoadLevel("time_trial");
					}
				}
				else if(horses[2].activeInHierarchy){
					PlayerPrefs.SetInt("horse",2);
					PlayerPrefs.Save ();
					if(PlayerPrefs.GetInt("type")==1){
						Application.LoadLevel("game_normal");
						
					}
					else if(PlayerPrefs.GetInt("type")==2){
						Application.LoadLevel("game_hurdles");
					}
					else if(PlayerPrefs.GetInt("type")==3){
						Application.LoadLevel("time_trial");
					}
				}
				else if(horses[3].activeInHierarchy){
					PlayerPrefs.SetInt("horse",3);
					PlayerPrefs.Save ();
					if(PlayerPrefs.GetInt("type")==1){
						Application.LoadLevel("game_normal");
						
					}
					else if(PlayerPrefs.GetInt("type")==2){
						Application.LoadLevel("game_hurdles");
					}
					else if(PlayerPrefs.GetInt("type")==3){
						Application.LoadLevel("time_trial");
					}
				}
				else if(horses[4].activeInHierarchy){
					PlayerPrefs.SetInt("horse",4);
					PlayerPrefs.Save ();
					if(PlayerPrefs.GetInt("type")==1){
						Application.LoadLevel("game_normal");
						
					}
					else if(PlayerPrefs.GetInt("type")==2){
						Application.LoadLevel("game_hurdles");
					}
					else if(PlayerPrefs.GetInt("type")==3){
						Application.LoadLevel("time_trial");
					}
				}
				else if(horses[5].activeInHierarchy){
					PlayerPrefs.SetInt("horse",5);
					PlayerPrefs.Save ();
					if(PlayerPrefs.GetInt("type")==1){
						Application.LoadLevel("game_normal");
						
					}
					else if(PlayerPrefs.GetInt("type")==2){
						Application.LoadLevel("game_hurdles");
					}
					else if(PlayerPrefs.GetInt("type")==3){
						Application.LoadLevel("time_trial");
					}
				}
			}
			else if(shopgui[3].HitTest(Input.mousePosition)){
				// "back" is set to 1 before returning to the menu.
				PlayerPrefs.SetInt("back",1);
				PlayerPrefs.Save();
				Application.LoadLevel("menu");
			}
		}
	}
}
