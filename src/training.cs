using UnityEngine;

/// <summary>
/// Enables play one second after the scene loads.
/// </summary>
public class training : MonoBehaviour {

	void Awake (){
		Invoke("fun",1f);
	}
	void fun(){
		PlayerPrefs.SetInt("start",1);
		PlayerPrefs.Save();
		
	}

}
