/*
 * Runs the main menu scene. It slides menu panels on and off screen and turns clicks on GUI
 * textures into PlayerPrefs values and scene loads. It also keeps the music in step with the saved
 * sound setting and cycles three cameras on timers. A click sets one of menup, backp or typep,
 * zeroes the other two and calls startSlide; for the next two seconds Update eases the matching
 * panels toward their targets. The chosen mode and track are saved under "type", "level", "track"
 * and "levels" before a scene is loaded.
 */
using UnityEngine;

public class cameracontrol : MonoBehaviour {
	/// <summary>
	/// Judging by which buttons move them, index 0 is the main panel, 1 the mode panel, 2 the track
	/// panel and 3 the time-trial track panel; x = -0.3 is the shown position, and -1 or -2 is off
	/// screen.
	/// </summary>
	public GameObject[] menu;
	public GUITexture[] back;
	public Camera[] cameras;
	public GUITexture[] mainmenu;
	public GUITexture[] type;
	public GUITexture[] levels;
	public GUITexture[] timetriallevel;
	public GameObject maincamera;
	/// <summary>
	/// True from Awake until the main panel first gets past x = -0.31. While it is true, Update
	/// eases that panel in.
	/// </summary>
	bool menuSlidingIn;
	/// <summary>
	/// Seconds since the last startSlide call; sliding ends once this passes 2.
	/// </summary>
	float slideTime;
	/// <summary>
	/// Slide selectors: menup 1 means main to mode panel, backp 1 to 3 are the back buttons, and
	/// typep 1 to 3 are the mode buttons. They keep their values after sliding stops, and typep
	/// also decides which "type" a track button saves.
	/// </summary>
	float menup;
	float backp;
	float typep;
	bool sliding;
	bool shop;
	public GUITexture[] locks;

	
	void Awake(){
		menuSlidingIn=true;
		// Setting "start" to 1 lets horses start its hoof sounds in later scenes.
		PlayerPrefs.SetInt("start",1);
		PlayerPrefs.SetFloat("levels",0.65f);
		PlayerPrefs.Save();
		camera3();
		// Lerp steps here use Time.deltaTime and Invoke timers follow the time scale, so resetting
		// it to 1 keeps slides and camera switches at normal speed.
		Time.timeScale=1;
		maincamera.GetComponent<Animation>().wrapMode=WrapMode.Loop;
		// "sound" 0 means on and 1 means off. Only the matching toggle is shown (index 6 while on,
		// 7 while off), and the music starts only when on.
		if(PlayerPrefs.GetInt("sound")==0){
			GetComponent<AudioSource>().Play();
			mainmenu[6].gameObject.SetActive(true);
			mainmenu[7].gameObject.SetActive(false);
		}
		else{
			mainmenu[7].gameObject.SetActive(true);
			mainmenu[6].gameObject.SetActive(false);
		}
	}
	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {
		if(menuSlidingIn)
		{
			menu[0].transform.position=Vector2.Lerp(menu[0].transform.position,new Vector2(-0.3f,menu[0].transform.position.y),Time.deltaTime*3);
		}
		
		// Lerp only approaches x = -0.3 and never reaches it, so the slide-in counts as done once
		// x passes -0.31. Only then does the Play button respond.
		if(menu[0].transform.position.x>-0.31f)
		{
			menuSlidingIn=false;
			//--------------IF MAIN PLAY BUTTON CLICKED GO TO TYPE OF COMPETITION--------------

			if (Input.GetMouseButtonDown(0))
			{
				if(mainmenu[0].HitTest(Input.mousePosition))
				{
					startSlide();
					menup=1;
					backp=0;
					typep=0;
				}
			}
			
		}
		
		
		//------------IF MENU ITEM IS CLICKED-----------
		if (Input.GetMouseButtonDown(0))
		{
			if(mainmenu[5].HitTest(Input.mousePosition))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			}
		    else if(mainmenu[8].HitTest(Input.mousePosition))
			{
				Application.Quit();
			}
		    else if(mainmenu[9].HitTest(Input.mousePosition))
			{
				Application.LoadLevel("help");
			}
			//---------IF SOUND IS ON THEN TURN OFF THIS SCRIPT SHOULD CONTINUE ON EVERY SCENE
			if(mainmenu[6].HitTest(Input.mousePosition)&&mainmenu[6].gameObject.activeInHierarchy)
			{
				PlayerPrefs.SetInt("sound",1);
				PlayerPrefs.Save();
				mainmenu[7].gameObject.SetActive(true);
				mainmenu[7].enabled=true;
				mainmenu[6].gameObject.SetActive(false);
				mainmenu[6].enabled=false;
				GetComponent<AudioSource>().Pause();
			}
			else if(mainmenu[7].HitTest(Input.mousePosition)&&mainmenu[7].gameObject.activeInHierarchy)
			{
				PlayerPrefs.SetInt("sound",0);
				PlayerPrefs.Save();
				mainmenu[6].gameObject.SetActive(true);
				mainmenu[6].enabled=true;
				mainmenu[7].gameObject.SetActive(false);
				mainmenu[7].enabled=false;
				GetComponent<AudioSource>().Play();
			}
			//--------------IF MAIN PLAY BUTTON & BACKS ARE CLICKED ----------------
			//back1------->mainmenu
			if(back[0].HitTest(Input.mousePosition))
			{
				startSlide();
				backp=1;
				typep=0;
				menup=0;
			}
			//back2----->trackmenu
			else if(back[1].HitTest(Input.mousePosition))
			{
				startSlide();
				backp=2;
				typep=0;
				menup=0;
			}
			//back3----->typemenu
			else if(back[2].HitTest(Input.mousePosition))
			{
				startSlide();
				backp=3;
				typep=0;
				menup=0;
			}
			//------TYPE----------
			//type:training---------->tracks
			else if(type[0].HitTest(Input.mousePosition))
			{
				startSlide();
				backp=0;
				typep=1;
				menup=0;
			}
			
			//type:loseball---------->tracks
			if(type[1].HitTest(Input.mousePosition))
			{
				startSlide();
				backp=0;
				typep=2;
				menup=0;
			}
			
			//type:time trial---------->tracks
			if(type[2].HitTest(Input.mousePosition))
			{
				startSlide();
				backp=0;
				typep=3;
				menup=0;
			}
			//--------TRAINING------
			if(type[3].HitTest(Input.mousePosition))
			{
				PlayerPrefs.SetInt("type",5);
				PlayerPrefs.Save();
				Application.LoadLevel("game_training");
			
		}
			
			//-------Tracks_Game:LEVEL 1(unlocked all )---------->tracks	
			else if(levels[0].HitTest(Input.mousePosition))
				{
				PlayerPrefs.SetFloat("levels",0.67f);
				PlayerPrefs.Save();
				if(typep==1){
					PlayerPrefs.SetInt("type",1);
					Application.LoadLevel("horseselection");
				}
				else if(typep==2){
					PlayerPrefs.SetInt("type",2);
					Application.LoadLevel("horseselection");
				}
				PlayerPrefs.SetInt("level",0);
				PlayerPrefs.Save();
				}
						
			//-------TRACK:LEVEL 2(unlocked all)---------->tracks
			else if(levels[1].HitTest(Input.mousePosition))
			{
				PlayerPrefs.SetFloat("levels",0.65f);
				PlayerPrefs.Save();
				if(typep==1){
					PlayerPrefs.SetInt("type",1);
					Application.LoadLevel("horseselection");
				}
				else if(typep==2){
					PlayerPrefs.SetInt("type",2);
					Application.LoadLevel("horseselection");
				}
				PlayerPrefs.SetInt("level",1);
				PlayerPrefs.Save();
			}
			//-------TRACK:LEVEL 3(unlocked all)---------->tracks
			else if(levels[2].HitTest(Input.mousePosition))
			{
				PlayerPrefs.SetFloat("levels",0.63f);
				PlayerPrefs.Save();
				if(typep==1){
					PlayerPrefs.SetInt("type",1);
					Application.LoadLevel("horseselection");
				}
				else if(typep==2){
					PlayerPrefs.SetInt("type",2);
					Application.LoadLevel("horseselection");
				}
				PlayerPrefs.SetInt("level",2);
				PlayerPrefs.Save();
			}
			//-------TRACK(TIME TRIAL):LEVEL 1(unlocked all)---------->tracks
			
		else if(timetriallevel[0].HitTest(Input.mousePosition))
				{
					PlayerPrefs.SetInt("track",0);
					PlayerPrefs.SetInt("type",3);
					PlayerPrefs.Save();
					Application.LoadLevel("horseselection");	
				}
			//-------TRACK(TIME TRIAL):LEVEL 2(unlocked all)---------->tracks
			else if(timetriallevel[1].HitTest(Input.mousePosition))
			{
					PlayerPrefs.SetInt("track",1);
					PlayerPrefs.SetInt("type",3);
					PlayerPrefs.Save();
					Application.LoadLevel("horseselection");	
			}
			//-------TRACK(TIME TRIAL):LEVEL 3(unlocked all)---------->tracks
			else if(timetriallevel[2].HitTest(Input.mousePosition))
			{
					PlayerPrefs.SetInt("track",2);
					PlayerPrefs.SetInt("type",3);
					PlayerPrefs.Save();
					Application.LoadLevel("horseselection");	
			}
			//-------TRACK(TIME TRIAL):LEVEL 4(unlocked all)---------->tracks
			else if(timetriallevel[3].HitTest(Input.mousePosition))
			{
					PlayerPrefs.SetInt("track",3);
					PlayerPrefs.SetInt("type",3);
					PlayerPrefs.Save();
					Application.LoadLevel("horseselection");	
			}
			//-------TRACK(TIME TRIAL):LEVEL 5(unlocked all )---------->tracks
			else if(timetriallevel[4].HitTest(Input.mousePosition))
			{
					PlayerPrefs.SetInt("track",4);
					PlayerPrefs.SetInt("type",3);
					PlayerPrefs.Save();
					Application.LoadLevel("horseselection");	
			}
			
			
			
		}
		
		
			
		
		// Panel slides run only for 2 s after startSlide(). At 60 fps each frame closes 5 % of the gap,
		// and 0.95^120 leaves about 0.2 % of it, so panels stop close to their targets.
		if(sliding)
		{
			slideTime+=Time.deltaTime;
			//-----------ON CLICKING MAIN PLAY BTN------> type
			if(menup==1)
			{
				menu[0].transform.position=Vector2.Lerp(menu[0].transform.position,new Vector2(-2,0),Time.deltaTime*3);
				menu[1].transform.position=Vector2.Lerp(menu[1].transform.position,new Vector2(-0.3f,0),Time.deltaTime*3);
			}
			else if(menup==2)
			{
				menu[0].transform.position=Vector2.Lerp(menu[0].transform.position,new Vector2(-2,0),Time.deltaTime*3);
				menu[1].transform.position=Vector2.Lerp(menu[1].transform.position,new Vector2(-0.3f,0),Time.deltaTime*3);
			}
			//-----------ON CLICKING back1------> mainmenu
			else if(backp==1)
			{
				menu[0].transform.position=Vector2.Lerp(menu[0].transform.position,new Vector2(-0.3f,0),Time.deltaTime*3);
				menu[1].transform.position=Vector2.Lerp(menu[1].transform.position,new Vector2(-1,0),Time.deltaTime*3);
			}
			//-----ON CLICKING back2------> typemenu
			else if(backp==2)
			{
				menu[1].transform.position=Vector2.Lerp(menu[1].transform.position,new Vector2(-0.3f,0),Time.deltaTime*3);
				menu[2].transform.position=Vector2.Lerp(menu[2].transform.position,new Vector2(-2,0),Time.deltaTime*3);
			}
			//-----ON CLICKING back3------> tracks
			else if(backp==3)
			{
				menu[1].transform.position=Vector2.Lerp(menu[1].transform.position,new Vector2(-0.3f,0),Time.deltaTime*3);
				menu[3].transform.position=Vector2.Lerp(menu[3].transform.position,new Vector2(-2,0),Time.deltaTime*3);
			}

			//----------------------Select Type------------>tracks
			if(typep==1)
			{	
			//------CliCK TRAINING BTN----->tracks
				menu[1].transform.position=Vector2.Lerp(menu[1].transform.position,new Vector2(-1,0),Time.deltaTime*3);
				menu[2].transform.position=Vector2.Lerp(menu[2].transform.position,new Vector2(-0.3f,0),Time.deltaTime*3);
			}
			//------------CliCK LOSEBALL BTN----->tracks
			else if(typep==2)
			{
				menu[1].transform.position=Vector2.Lerp(menu[1].transform.position,new Vector2(-1,0),Time.deltaTime*3);
				menu[2].transform.position=Vector2.Lerp(menu[2].transform.position,new Vector2(-0.3f,0),Time.deltaTime*3);
			}
			//------------CliCK TIME TRIAL BTN----->tracks
			else if(typep==3)
			{
				menu[1].transform.position=Vector2.Lerp(menu[1].transform.position,new Vector2(-1,0),Time.deltaTime*3);
				menu[3].transform.position=Vector2.Lerp(menu[3].transform.position,new Vector2(-0.3f,0),Time.deltaTime*3);
			}

			
			// Panels stop wherever they are after 2 s. A new click restarts the timer through
			// startSlide.
			if(slideTime>2)
			{
				sliding=false;
			}
		}
	}
	
	
	/// <summary>
	/// This is called from the click handling earlier in the same Update. The slide block runs
	/// later in that frame and sees the new selectors, so panels start moving on the click frame.
	/// </summary>
	void startSlide(){
		slideTime=0;
		sliding=true;
	}
	
	
	
	
	
	
	
	/// <summary>
	/// First step of a repeating camera loop: camera 1 for 10.2 s, camera 2 for 6 s, then camera 3
	/// for 6 s, after which camera1 calls back here. Index 0 of cameras is never switched.
	/// </summary>
	void camera3(){
		
		cameras[3].enabled=false;
		cameras[2].enabled=false;
		cameras[1].enabled=true;
		Invoke("camera2",10.2f);
	}
	
	
	/// <summary>
	/// Second step: only camera 2 is enabled, and camera1 follows after 6 s.
	/// </summary>
	void camera2(){
		cameras[3].enabled=false;
		cameras[2].enabled=true;
		cameras[1].enabled=false;
		Invoke("camera1",6);
	}
	
	
	/// <summary>
	/// Third step: only camera 3 is enabled, and camera3 restarts the loop after 6 s.
	/// </summary>
	void camera1(){
		cameras[1].enabled=false;
		cameras[2].enabled=false;
		cameras[3].enabled=true;
		Invoke("camera3",6);
	}
}
