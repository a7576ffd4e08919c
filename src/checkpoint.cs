/*
 * Counts laps for eight racers by polling four checkpoint triggers every frame. Racer n gets a lap
 * in RankData.lapcount[n] only when all four checkpoints hold its flag. Those four flags are then
 * cleared, so the next lap needs a fresh pass through each checkpoint. The order in which the
 * checkpoints were touched is not checked.
 */
using UnityEngine;

public class checkpoint : MonoBehaviour {
	public GameObject CheckpointMarker;
	public CheckpointOne cp1_obj;
	public CheckpointTwo cp2_obj;
	public CheckpointThree cp3_obj;
	public CheckpointFour cp4_obj;
	public rank RankData;
	bool[] checkpoints= new bool[6];
	
	void Awake(){
		for(int i=0;i<checkpoints.Length;i++)
		{
			checkpoints[i]=false;
		}
	
		// Resets the lap counts of racers 0 to 7 when the scene starts; RankData.lapcount needs at
		// least eight entries.
		for(int i=0;i<8;i++)
		{
			RankData.lapcount[i]=0;
		}
		CheckpointMarker.SetActive(false);
		// The marker stays hidden for the first 10 s, then showMarker shows it.
		Invoke("showMarker",10);	
	
	}
	
	void showMarker(){
		if(!CheckpointMarker.activeInHierarchy){
		CheckpointMarker.SetActive(true);
		}
	}
	
	void Update () {
		// Example: the racer tagged "head" passes checkpoints 1 to 4. On the first frame where
		// flag11, flag21, flag31 and flag41 are all true, lapcount[0] goes from 0 to 1 and the
		// flags reset. Touching checkpoint 1 again then adds nothing until the other three are
		// passed.
		if(cp1_obj.flag11 && cp2_obj.flag21 && cp3_obj.flag31 && cp4_obj.flag41)
				{
				RankData.lapcount[0]++;
				cp1_obj.flag11=false;
				cp2_obj.flag21=false;
				cp3_obj.flag31=false;
				cp4_obj.flag41=false;
				}
	
		if(cp1_obj.flag12 && cp2_obj.flag22 && cp3_obj.flag32 && cp4_obj.flag42)
				{
				RankData.lapcount[1]++;
				cp1_obj.flag12=false;
				cp2_obj.flag22=false;
				cp3_obj.flag32=false;
				cp4_obj.flag42=false;
				}
		if(cp1_obj.flag13 && cp2_obj.flag23 && cp3_obj.flag33 && cp4_obj.flag43)
				{
				RankData.lapcount[2]++;
				cp1_obj.flag13=false;
				cp2_obj.flag23=false;
				cp3_obj.flag33=false;
				cp4_obj.flag43=false;
				}
		if(cp1_obj.flag14 && cp2_obj.flag24 && cp3_obj.flag34 && cp4_obj.flag44)
				{
				RankData.lapcount[3]++;
				cp1_obj.flag14=false;
				cp2_obj.flag24=false;
				cp3_obj.flag34=false;
				cp4_obj.flag44=false;
				}
		if(cp1_obj.flag15 && cp2_obj.flag25 && cp3_obj.flag35 && cp4_obj.flag45)
				{
				RankData.lapcount[4]++;
				cp1_obj.flag15=false;
				cp2_obj.flag25=false;
				cp3_obj.flag35=false;
				cp4_obj.flag45=false;
				}
		if(cp1_obj.flag16 && cp2_obj.flag26 && cp3_obj.flag36 && cp4_obj.flag46)
				{
				RankData.lapcount[5]++;
				cp1_obj.flag16=false;
				cp2_obj.flag26=false;
				cp3_obj.flag36=false;
				cp4_obj.flag46=false;
				}
		if(cp1_obj.flag17 && cp2_obj.flag27 && cp3_obj.flag37 && cp4_obj.flag47)
				{
				RankData.lapcount[6]++;
				cp1_obj.flag17=false;
				cp2_obj.flag27=false;
				cp3_obj.flag37=false;
				cp4_obj.flag47=false;
				}
		if(cp1_obj.flag18 && cp2_obj.flag28 && cp3_obj.flag38 && cp4_obj.flag48)
				{
				RankData.lapcount[7]++;
				cp1_obj.flag18=false;
				cp2_obj.flag28=false;
				cp3_obj.flag38=false;
				cp4_obj.flag48=false;
				}
	

	
	}
}
