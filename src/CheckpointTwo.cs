/*
 * Marks which of eight racers have passed this trigger. A collider tagged "head" sets flag21,
 * "head1" sets flag22, and so on up to "head7" setting flag28. The flags are only set here;
 * checkpoint clears them when it counts a lap, so passing this trigger again before that changes
 * nothing.
 */
using UnityEngine;

public class CheckpointTwo : MonoBehaviour {
  public bool flag21;
  public bool flag22;
  public bool flag23;
  public bool flag24;
  public bool flag25;
  public bool flag26;
  public bool flag27;
  public bool flag28;



	
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == ("head")){
			  flag21 = true;
		}
		
		if (col.gameObject.tag == ("head1")){
			  flag22= true;
		}
		
		if (col.gameObject.tag == ("head2")){
			  flag23 = true;
		}
		
		if (col.gameObject.tag == ("head3")){
			  flag24 = true;
		}
		
		if (col.gameObject.tag == ("head4")){
			  flag25= true;
		}
		
		if (col.gameObject.tag == ("head5")){
			  flag26= true;
		}
		
		if (col.gameObject.tag == ("head6")){
			  flag27 = true;
		}
		
		if (col.gameObject.tag == ("head7")){
			  flag28 = true;
		}
		
		
	}
}
