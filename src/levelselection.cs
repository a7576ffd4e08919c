/*
 * On Awake, activates only the track whose array index equals the saved "track" value, leaving the
 * others unchanged.
 */
using UnityEngine;

public class levelselection : MonoBehaviour {
    public GameObject[] tracks;
	// Use this for initialization
	void Awake () {
        for (int i = 0; i<tracks.Length; i++)
        {
            if(PlayerPrefs.GetInt("track") == i)
            {
                tracks[i].SetActive(true);
            }
        }
	}

}
