/*
 * Moves the player's horse from on-screen touch buttons, from the mouse button in type-5 mode, and
 * from device tilt. Forward steps grow with how long the run button is held, and after release the
 * horse eases down to idle over two seconds. State is shared through PlayerPrefs: "start" gates
 * all input, "type" picks the mode, "sound" gates audio, and endRace clears "start". Collisions
 * count hits up to five, and the fifth hit kills the horse, or reloads the scene in type 5. A race
 * finishes when any finishline reports finish or when the rank lap count reaches lapsRequired.
 */
using UnityEngine;

public class HorseMover : MonoBehaviour {
	/// <summary>
	/// starttime marks when the run press began and picks the speed tier in movefwd; stoptime marks
	/// the last press or release and picks the coast-down tier once stopflag is raised.
	/// </summary>
	float starttime,stoptime; 
	bool stopflag;
	public rank rankings;
	public bool gameover;
	public GameObject[] health;
	public int hitCount;
	public finishline[] finishLines;
	public float maxspeed;
	public int lapsRequired;
	public GameObject result;
	public GUITexture[] buttons;
	/// <summary>
	/// raceEnded keeps endRace to one effect; collide gives a one-second grace after a hit so one
	/// contact is counted once.
	/// </summary>
	bool raceEnded,collide;
	void Awake(){
		// Time.timeScale carries across scene loads, so a scene left paused would otherwise start
		// frozen.
		Time.timeScale = 1;
		maxspeed = PlayerPrefs.GetFloat("levels");
		this.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		this.GetComponent<Animation>().Play("Idle03");

		this.GetComponent<Animation>()["Jump"].wrapMode = WrapMode.Once;
		this.GetComponent<Animation>()["Death"].wrapMode = WrapMode.ClampForever;
		// Jump runs on layer 1, so it plays over the base-layer gallop or idle instead of
		// replacing it.
		this.GetComponent<Animation>()["Jump"].layer = 1;
		if(PlayerPrefs.GetInt("type")!=5){
			result.SetActive(false);
		}
		// Number of laps needed to finish, compared below with rankings.lapcount[0].
		lapsRequired = PlayerPrefs.GetInt("x");
		InvokeRepeating ("replaySound", 0, 10);
	}	
	
	void replaySound () {
		if(PlayerPrefs.GetInt("sound")==0)
			gameObject.GetComponents<AudioSource>()[1].Play();
	}
	// Update is called once per frame
	void Update () {
		if(gameover){
			result.SetActive(true);
		}
	}
	void FixedUpdate(){
		
		// While "start" is not 1, the else branch sets both timestamps to now with stopflag up, so
		// dur is 0 and no coast-down tier moves the horse.
		if(PlayerPrefs.GetInt("start")==1){
			if(hitCount<5){
				foreach (Touch touch in Input.touches) {
					if(touch.phase == TouchPhase.Began && buttons[0].HitTest(touch.position)){
						transform.Translate(Vector3.forward * 0.01f);
						this.GetComponent<Animation>().CrossFade("Jump",0.2f);
					}
					if(touch.phase == TouchPhase.Began && buttons[1].HitTest(touch.position)){
						starttime = Time.time;
						transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+0.03f);  
						this.GetComponent<Animation>().CrossFade("Gallop",0.2f);
						if(PlayerPrefs.GetInt("sound")==0)
							gameObject.GetComponents<AudioSource>()[1].Play();
					}
					// Holding or dragging on the run button calls movefwd every physics step, so
					// speed depends on the time since the Began touch set starttime.
					if(touch.phase == TouchPhase.Stationary && buttons[1].HitTest(touch.position)){
						movefwd();
						stoptime = Time.time;
					}
					if(touch.phase == TouchPhase.Moved && buttons[1].HitTest(touch.position)){
						movefwd();
						stoptime = Time.time;
					}
					// Release gives a 0.3 push, and the coast-down below is timed from this
					// stoptime.
					if(touch.phase == TouchPhase.Ended && buttons[1].HitTest(touch.position)){
						if(PlayerPrefs.GetInt("sound")==0)
							gameObject.GetComponents<AudioSource>()[1].Play();
						transform.Translate(Vector3.forward * 0.3f);  
						this.GetComponent<Animation>().CrossFade("Gallop",0.2f);  
						this.GetComponent<Animation>()["Gallop"].speed = 1;
						stoptime = Time.time;
						stopflag = true;
					}
				}
				// starttime has just been set, so dur is 0 in this movefwd call and no tier
				// applies; only the 0.03 nudge moves the horse.
				if(PlayerPrefs.GetInt("type")==5){
					if(Input.GetMouseButtonDown(0)){
						starttime = Time.time;
						transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+0.03f);  
						this.GetComponent<Animation>().CrossFade("Gallop",0.2f);
						if(PlayerPrefs.GetInt("sound")==0)
							gameObject.GetComponents<AudioSource>()[1].Play();
						movefwd ();
						stoptime = Time.time;
					}
					else if(Input.GetMouseButtonUp(0)){
						if(PlayerPrefs.GetInt("sound")==0)
							gameObject.GetComponents<AudioSource>()[1].Play();
						transform.Translate(Vector3.forward * 0.3f);  
						this.GetComponent<Animation>().CrossFade("Gallop",0.2f);  
						this.GetComponent<Animation>()["Gallop"].speed = 1;
						stoptime = Time.time;
						stopflag = true;
					}
				}
				
				// Tilt steers the horse by acceleration.x times 5 degrees per physics step, so a
				// tilt of 0.2 turns it 1 degree.
				float rot = Input.acceleration.x;
				transform.Rotate(Vector3.up*rot*5);
			}
			else {
				// This branch runs once hitCount has reached 5.
				if(PlayerPrefs.GetInt("type")==5){
					Application.LoadLevel(Application.loadedLevel);
				}
				else{
					Debug.Log("health = 0");
					// Called every physics step while dead; endRace() keeps itself to one run through
					// the raceEnded flag.
					Invoke("endRace",2f);
					this.GetComponent<Animation>()["Death"].wrapMode = WrapMode.ClampForever;
					this.GetComponent<Animation>()["Death"].speed = 0.5f;
					this.GetComponent<Animation>().Play("Death");
				}
				
			}
		}
		else{
			starttime = Time.time;
			stoptime = Time.time;
			stopflag = true;
		}
		// A finished line pushes the horse 0.3 and resets starttime on every step for as long as
		// its flag stays set.
		for(int i=0;i<finishLines.Length;i++){
			if(finishLines[i].finish){
				transform.Translate(Vector3.forward * 0.3f);  
				this.GetComponent<Animation>().CrossFade("Gallop",0.2f);  
				this.GetComponent<Animation>()["Gallop"].speed = 1;
				starttime = Time.time;
				stopflag = true;
				Invoke("endRace",0.5f);
			}
		}
		if(PlayerPrefs.GetInt("type")!=5){
			// The test reads as "at least lapsRequired laps": with 3 laps required, it passes when
			// lapcount[0] is 3.
			if(rankings.lapcount[0]>lapsRequired-1){
				transform.Translate(Vector3.forward * 0.3f);  
				this.GetComponent<Animation>().CrossFade("Gallop",0.2f);  
				this.GetComponent<Animation>()["Gallop"].speed = 1;
				starttime = Time.time;
				stopflag = true;
				Invoke("endRace",0.5f);
			}
		}
		// Coast-down by seconds since stoptime: under 1 s moves 0.12 per step, 1 to 1.5 s moves
		// 0.1, 1.5 to 2 s moves 0.05, and past 2 s the horse idles and stopflag clears. At exactly
		// 1.5 s or 2 s no tier matches for that step.
		if(stopflag){
			float dur = Time.time-stoptime;
			if(dur>0.0 && dur<1f){
				transform.Translate(Vector3.forward * 0.12f);
				this.GetComponent<Animation>().CrossFade("Gallop");  
				this.GetComponent<Animation>()["Gallop"].speed = 1.2f;
			}
			
			if(dur>=1f && dur<1.5f){
				transform.Translate(Vector3.forward * 0.1f);
				this.GetComponent<Animation>().CrossFade("Trot");  
				this.GetComponent<Animation>()["Trot"].speed = 1.2f;
			}
			
			
			if(dur>1.5f && dur<2f){
				transform.Translate(Vector3.forward * 0.05f);
				this.GetComponent<Animation>().CrossFade("Trot");  
				this.GetComponent<Animation>()["Trot"].speed = 1f;
			}
			if(dur>2f){
				gameObject.GetComponents<AudioSource>()[1].Pause();
				this.GetComponent<Animation>().CrossFade("Idle03");  
				this.GetComponent<Animation>()["Idle03"].speed = 1f;
				stopflag = false;
			}
			// At five hits, the death clip replaces whatever the coast tier above just set.
			if(hitCount>4){
				this.GetComponent<Animation>().Play("Death");
				stopflag = false;
			}
			
		}
		

	}
	/// <summary>
	/// gameover makes Update show the result object, and clearing "start" stops FixedUpdate from
	/// taking input.
	/// </summary>
	void endRace(){
		if(!raceEnded){
			gameover = true;
			PlayerPrefs.SetInt("start",0);
			PlayerPrefs.Save();
			raceEnded = true;
		}
	}
	/// <summary>
	/// Step size grows with hold time: a hold of 0.7 s moves 0.5 per step with gallop at 1.4x, and
	/// past 1.5 s the step is maxspeed from the "levels" pref. A dur of exactly 1 s or 1.5 s
	/// matches no tier.
	/// </summary>
	void movefwd(){
		float dur = Time.time-starttime;
		
		if(dur>0.0 && dur<0.5f){
			transform.Translate(Vector3.forward * 0.4f);  
			this.GetComponent<Animation>().CrossFade("Gallop");  
			this.GetComponent<Animation>()["Gallop"].speed = 1.2f;
		}
		if(dur>=0.5f && dur<1f){
			transform.Translate(Vector3.forward * 0.5f);  
			this.GetComponent<Animation>().CrossFade("Gallop");  
			this.GetComponent<Animation>()["Gallop"].speed = 1.4f;
		}
		
		if(dur>1f && dur<1.5f){
			transform.Translate(Vector3.forward * 0.6f);  
			this.GetComponent<Animation>().CrossFade("Gallop");  
			this.GetComponent<Animation>()["Gallop"].speed = 1.6f;
		}
		
		if(dur>1.5f){
			transform.Translate(Vector3.forward * maxspeed);  
			this.GetComponent<Animation>().CrossFade("Gallop");  
			this.GetComponent<Animation>()["Gallop"].speed =2f;
		}
	}
	void OnCollisionEnter(Collision col) {
		// Objects tagged health count as hits here, the same as obstacles.
		if(col.gameObject.tag == "obstacle" || col.gameObject.tag == "health"){
			if(!collide && hitCount<5){
				// An icon is hidden before hitCount goes up; hits stop at five, one for each icon.
				health[hitCount].SetActive(false);
			  	hitCount++; 
				Debug.Log("collision"+ hitCount);
				collide = true;
				// endHitGrace clears collide one second later, so the next contact can count.
				Invoke("endHitGrace",1f);
			}
		}
	}
	void endHitGrace(){
		collide =false;
	}
}
