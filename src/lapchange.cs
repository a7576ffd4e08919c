/*
 * Lets the player step through five lap-count options with two clickable textures and saves the
 * chosen count under the PlayerPrefs key "x". On each left click, Update tests the decrement
 * texture and then the increment texture against the mouse position. A hit moves the index i by
 * one, clamped to 0–4. Only the option texture at i is then enabled, and its lap count is saved
 * and logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class lapchange : MonoBehaviour {

    
    /// <summary>
    /// Entries 0–4 are the option textures, of which at most one is shown after a click; entry 5 is
    /// the decrement button and entry 6 the increment button, so the array needs at least seven
    /// elements.
    /// </summary>
    public GUITexture[] lapgui;
    /// <summary>
    /// Index of the option currently shown, kept within 0–4; it starts at 0 as a field default.
    /// </summary>
    int i;
    public HorseMover Movement;

	// Use this for initialization
	void Start () {
        // Seeds "x" with 2 before any click; i and the textures are not touched here.
        PlayerPrefs.SetInt("x", 2);
        
     
        PlayerPrefs.Save();
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            
            // Both buttons are tested independently in the same frame, so a click over both runs
            // the decrement and then the increment.
            if (lapgui[5].HitTest(Input.mousePosition))
            {
                
                i--;
                // Clamping at 0 means a click at the first option still re-enables it and saves
                // its value again.
                if(i<0)
                 {
                    i = 0;
                }
                // Enables only the texture at i and disables the other four.
                for(int j =0; j<5;j++)
                {
                    if(j!=i)
                    {
                        lapgui[j].enabled = false;
                    }
                    else
                    {
                        lapgui[j].enabled = true;
                        // Maps index to lap count as 0→1, 1→2, 2→3, 3→5, 4→10; for example, i=3
                        // stores 5.
                        if (j == 0)
                        {
                            PlayerPrefs.SetInt("x", 1);
                            PlayerPrefs.Save();
                        }
                        else if (j == 1)
                        {
                            PlayerPrefs.SetInt("x", 2);
                            PlayerPrefs.Save();
                        }
                        else if (j==2)
                        {
                            PlayerPrefs.SetInt("x", 3);
                            PlayerPrefs.Save();
                        }
                        else if(j==3)
                        {
                            PlayerPrefs.SetInt("x", 5);
                            PlayerPrefs.Save();
                        }
                        else
                        {
                            PlayerPrefs.SetInt("x", 10);
                            PlayerPrefs.Save();
                        }
                        Debug.Log(PlayerPrefs.GetInt("x") + "");
                    }
                }
            }
            if (lapgui[6].HitTest(Input.mousePosition))
            {
                
                i++;
                // At the last option i stays 4, so each further click stores 10 again.
                if(i>4)
                 {
                    i =4;
                }
                for(int j =0; j<5;j++)
                {
                    if(j!=i)
                    {
                        lapgui[j].enabled = false;
                    }
                    else
                    {
                        lapgui[j].enabled = true;
                        if (j == 0)
                        {
                            PlayerPrefs.SetInt("x", 1);
                            PlayerPrefs.Save();
                        }
                        else if (j == 1)
                        {
                            PlayerPrefs.SetInt("x", 2);
                            PlayerPrefs.Save();
                        }
                        else if (j == 2)
                        {
                            PlayerPrefs.SetInt("x", 3);
                            PlayerPrefs.Save();
                        }
                        else if (j == 3)
                        {
                            PlayerPrefs.SetInt("x", 5);
                            PlayerPrefs.Save();
                        }
                        else
                        {
                            PlayerPrefs.SetInt("x", 10);
                            PlayerPrefs.Save();
                        }
                        Debug.Log(PlayerPrefs.GetInt("x") + "");
                    }
                }
            }
        }
        
	}
}
