using UnityEngine;

/// <summary>
/// Moves targetMover to its next waypoint when this racer enters a wp6 trigger.
/// </summary>
public class WaypointTrigger6 : MonoBehaviour {
	public automove targetMover;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The index wraps to 0 one frame after it goes past the end, so the racer loops the
		// course.
		if(targetMover.WPindexPointer >= targetMover.waypoints.Length){
			targetMover.WPindexPointer = 0;
			
		}
		
	}
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "wp6"){
			targetMover.WPindexPointer++;
		}
		
	}
	

}
