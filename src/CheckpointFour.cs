/*
 * Marks which of eight racers have passed this trigger. A collider tagged "head" sets flag41,
 * "head1" sets flag42, and so on up to "head7" setting flag48. The flags are only set here;
 * checkpoint clears them when it counts a lap, so passing this trigger again before that changes
 * nothing.
 */
using UnityEngine;

public class CheckpointFour : MonoBehaviour {

  public bool flag41;
  public bool flag42;
  public bool flag43;
  public bool flag44;
  public bool flag45;
  public bool flag46;
  public bool flag47;
  public bool flag48;


	
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == ("head")){
			  flag41 = true;
		}
		
		if (col.gameObject.tag == ("head1")){
			  flag42= true;
		}
		
		if (col.gameObject.tag == ("head2")){
			  flag43 = true;
		}
		
		if (col.gameObject.tag == ("head3")){
			  flag44 = true;
		}
		
		if (col.gameObject.tag == ("head4")){
			  flag45= true;
		}
		
		if (col.gameObject.tag == ("head5")){
			  flag46= true;
		}
		
		if (col.gameObject.tag == ("head6")){
			  flag47 = true;
		}
		
		if (col.gameObject.tag == ("head7")){
			  flag48 = true;
		}
		
	}
}
