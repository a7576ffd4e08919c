/*
 * Cycles through five camera objects with a touch button or the C key. A press shows cameras[i],
 * hides the player when i is 1 and hides tag when i is 0 or 1. A release hides every other camera
 * and advances i, wrapping from 4 back to 0.
 */
using UnityEngine;

public class cameraview : MonoBehaviour {
	public GameObject[] cameras;
	public GameObject player;
	public GameObject tag;
	public GUITexture button;
	/// <summary>
	/// Starts at 1, so the first press shows cameras[1] with the player and tag hidden.
	/// </summary>
	int i=1;
	
	// Use this for initialization
	void Start () {
		
	}
	
		// Update is called once per frame
	void Update () {
			foreach (Touch touch in Input.touches) 
			{
				if(touch.phase==TouchPhase.Began&&button.HitTest(touch.position))
				{
					if(i==1||i==0)
					{
						tag.SetActive(false);
					}
					else
					{
						tag.SetActive(true);
					}
					if(i==1){
						player.SetActive(false);
					}
					else
					{
						player.SetActive(true);
					}
					cameras[i].SetActive(true);
				}
				if(touch.phase==TouchPhase.Ended&&button.HitTest(touch.position))
				{
					for(int j=0;j<cameras.Length;j++)
					{
						if(j!=i)
						{
							cameras[j].SetActive(false);
						}
					}
					i++;
					if(i>4){
						i=0;
					}
				}
			}
			if(Input.GetKeyDown(KeyCode.C))
			{
				if(i==1||i==0)
				{
					tag.SetActive(false);
				}
				else
				{
					tag.SetActive(true);
				}
				if(i==1){
					player.SetActive(false);
				}
				else
				{
					player.SetActive(true);
				}
				cameras[i].SetActive(true);
			}
			if(Input.GetKeyUp(KeyCode.C))
			{
				for(int j=0;j<cameras.Length;j++)
				{
					if(j!=i)
					{
						cameras[j].SetActive(false);
					}
				}
				i++;
				if(i>4){
					i=0;
				}
			}
		}
}
