/*
 * Marks which of eight racers have passed this trigger. A collider tagged "head" sets flag31,
 * "head1" sets flag32, and so on up to "head7" setting flag38. The flags are only set here;
 * checkpoint clears them when it counts a lap, so passing this trigger again before that changes
 * nothing.
 */
using UnityEngine;

public class CheckpointThree : MonoBehaviour {

  public bool flag31;
  public bool flag32;
  public bool flag33;
  public bool flag34;
  public bool flag35;
  public bool flag36;
  public bool flag37;
  public bool flag38;


	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == ("head")){
			  flag31 = true;
		}
		
		if (col.gameObject.tag == ("head1")){
			  flag32= true;
		}
		
		if (col.gameObject.tag == ("head2")){
			  flag33 = true;
		}
		
		if (col.gameObject.tag == ("head3")){
			  flag34 = true;
		}
		
		if (col.gameObject.tag == ("head4")){
			  flag35= true;
		}
		
		if (col.gameObject.tag == ("head5")){
			  flag36= true;
		}
		
		if (col.gameObject.tag == ("head6")){
			  flag37 = true;
		}
		
		if (col.gameObject.tag == ("head7")){
			  flag38 = true;
		}
		
	}
}
