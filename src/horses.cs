using UnityEngine;

public class horses : MonoBehaviour {
public GameObject[] horse;
public AudioSource[] HorseSounds;
bool soundsStarted;
	/// <summary>
	/// "horse" 0–5 activates that one horse. A missing key reads as 0, and other values activate
	/// none.
	/// </summary>
	void Awake () {
		if (PlayerPrefs.GetInt("horse")==0){
			horse[0].SetActive(true);
		}
		else if(PlayerPrefs.GetInt("horse")==1){
			horse[1].SetActive(true);
		}
		else if(PlayerPrefs.GetInt("horse")==2){
			horse[2].SetActive(true);
		}
		else if(PlayerPrefs.GetInt("horse")==3){
			horse[3].SetActive(true);
		}
		else if(PlayerPrefs.GetInt("horse")==4){
			horse[4].SetActive(true);
		}
		else if(PlayerPrefs.GetInt("horse")==5){
			horse[5].SetActive(true);
		}

	}
	void Update () {
		// soundsStarted makes the hoof sounds start once per scene. They play only while "sound" is 0
		// (on) and the menu has set "start".
		if(PlayerPrefs.GetInt("start")==1&&!soundsStarted&&PlayerPrefs.GetInt("sound")==0)
		{
			for(int i=0;i<HorseSounds.Length;i++)
			{
				HorseSounds[i].Play();
			}
				soundsStarted=true;
				
		}

	}
}
