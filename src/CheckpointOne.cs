/*
 * Marks which of eight racers have passed this trigger. A collider tagged "head" sets flag11,
 * "head1" sets flag12, and so on up to "head7" setting flag18. The flags are only set here;
 * checkpoint clears them when it counts a lap, so passing again before then changes nothing.
 */
using UnityEngine;

public class CheckpointOne : MonoBehaviour {
public bool flag11;
public bool flag12;
public bool flag13;
public bool flag14;
public bool flag15;
public bool flag16;
public bool flag17;
public bool flag18;
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == ("head")){
			  flag11 = true;
		}
		
		if (col.gameObject.tag == ("head1")){
			  flag12 = true;
		}
		
		if (col.gameObject.tag == ("head2")){
			  flag13 = true;
		}
		
		if (col.gameObject.tag == ("head3")){
			  flag14 = true;
		}
		
		if (col.gameObject.tag == ("head4")){
			  flag15= true;
		}
		
		if (col.gameObject.tag == ("head5")){
			  flag16 = true;
		}
		
		if (col.gameObject.tag == ("head6")){
			  flag17 = true;
		}
		
		if (col.gameObject.tag == ("head7")){
			  flag18 = true;
		}
		
	}
}
