/*
 * Latches finish to true once an object tagged "head" enters this trigger.
 */
using UnityEngine;

public class finishline : MonoBehaviour {
public bool finish;
	

	void Start () {
		
	}
	void fun(){
		
	}
	void Update () {
		if(finish){
		}
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == ("head")){
			finish = true;
		}
	}
}
