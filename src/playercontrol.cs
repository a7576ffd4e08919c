 /*
  * Doubles the speed of a run animation while any touch is held still on the run button. The
  * object named "carl" plays player_runi and stops player_idlei; other objects play player_run.
  */
 using UnityEngine;

public class playercontrol : MonoBehaviour {
	public GUITexture run;
	
	void Awake(){
		
			
	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches ) {
			if(touch.phase == TouchPhase.Stationary && run.HitTest(touch.position)){	
				if(gameObject.name == "carl"){
					this.GetComponent<Animation>()["player_runi"].speed = 2;
					this.GetComponent<Animation>().Play("player_runi");
					this.GetComponent<Animation>().Stop("player_idlei");
				}
				else{
					this.GetComponent<Animation>()["player_run"].speed = 2;
					this.GetComponent<Animation>().Play("player_run");	
				}
			}
		}
	}
}
