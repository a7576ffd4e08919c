/*
 * Keeps a progress score for each horse in the shared rank object. Waypoint triggers add to these
 * scores, and every half second a sorted copy gives horse 0's place in rankData.ranking, where 1
 * means leading.
 */
using UnityEngine;

public class RankingCalculator : MonoBehaviour {

	public rank rankData;
	int temp,tempr;
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<rankData.horses.Length;i++){
			rankData.horses[i]=0;
		}
		// Staggered starting scores: horses 6 and 7 begin at -3, horse 5 and horse 0 at -2, and
		// horses 3 and 4 at -1.
		rankData.horses[7]=rankData.horses[7]-3;
		rankData.horses[6]=rankData.horses[6]-3;
		rankData.horses[5]=rankData.horses[5]-2;
		rankData.horses[4]=rankData.horses[4]-1;
		rankData.horses[3]=rankData.horses[3]-1;
		rankData.horses[0]=rankData.horses[0]-2;
		InvokeRepeating ("updateRanking", 1f, 0.5f);
	}
	void updateRanking(){
		for(int k=0;k<rankData.myrank.Length;k++){
			rankData.myrank[k] = k+1;
		}
		for(int j=0;j<rankData.horses.Length;j++){
			rankData.temphorses[j] = rankData.horses[j];
			
		}
		
		
		// Sorts the copy from highest score down and swaps myrank along with it, so myrank[l] ends
		// up as 1 plus the original index of the horse in place l+1.
		for(int m=0; m< rankData.horses.Length; m++){ 
			for(int n=m; n<rankData.horses.Length; n++) { 
				if(rankData.temphorses[m] < rankData.temphorses[n]) { 
					temp = rankData.temphorses[m]; 
					rankData.temphorses[m] = rankData.temphorses[n]; 
					rankData.temphorses[n] = temp; 
					tempr = rankData.myrank[m];
					rankData.myrank[m] = rankData.myrank[n];
					rankData.myrank[n] = tempr;
				} 
			} 
			
			
			
		} 
		for(int l=0;l<rankData.horses.Length;l++){
			
			// A myrank of 1 marks horse 0, so if horse 0 has the second-highest score, ranking
			// becomes 2.
			if(rankData.myrank[l]==1){
				rankData.ranking = l+1;
			}
			
		}
	}
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "wp1"){
			rankData.horses[1]++;
		}
		
		if(col.gameObject.tag == "wp2"){
			rankData.horses[2]++;
		}
		
		if(col.gameObject.tag == "wp3"){
			rankData.horses[3]++;
		}
		
		if(col.gameObject.tag == "wp4"){
			rankData.horses[4]++;
		}
		if(col.gameObject.tag == "wp5"){
			rankData.horses[5]++;
		}
		if(col.gameObject.tag == "wp6"){
			rankData.horses[6]++;
		}
		if(col.gameObject.tag == "wp7"){
			rankData.horses[7]++;
		}
		// wp8 credits horses[0], not a horses[8].
		if(col.gameObject.tag == "wp8"){
			rankData.horses[0]++;
		}
		
		
	}
}
