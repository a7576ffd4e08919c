using UnityEngine;

public partial class pause : MonoBehaviour {

	/// <summary>
	/// The pause menu, drawn while paused: resume lets Update restore time and audio, restart
	/// reloads the race, started again even after it has ended, and home goes back to the menu.
	/// </summary>
	void Pause(){
		if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.3f,Screen.width*0.2f,Screen.height*0.1f), string.Empty, resume)){
			paused = false;
			flag = true;
		}
		if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.45f,Screen.width*0.2f,Screen.height*0.1f), string.Empty, restart)){
			PlayerPrefs.SetInt("start",1);
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.6f,Screen.width*0.2f,Screen.height*0.1f), string.Empty, home)){
			Application.LoadLevel("menu");
		}
	}
}
