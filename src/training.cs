/*
 * Sets the "start" pref to 1 one second after the scene wakes, which lets HorseMover begin taking
 * input.
 */
using UnityEngine;

public class training : MonoBehaviour {

	void Awake (){
		Invoke("startRace",1f);
	}
	void startRace(){
		PlayerPrefs.SetInt("start",1);
		PlayerPrefs.Save();
		
	}

}
