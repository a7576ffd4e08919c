/*
 * Toggles pause from an on-screen button, stopping Time.timeScale and pausing the listed audio
 * sources. When pausing begins, it shows an Audience Network interstitial if one has loaded. OnGUI
 * flips paused and raises flag, and Update applies the change on its next run and lowers flag. The
 * ad is requested in Start; isLoaded is set by the load callback and cleared on show, so one load
 * gives at most one showing.
 */
using UnityEngine;
using AudienceNetwork;

public partial class pause : MonoBehaviour {
	
	public bool paused,flag;
	public GUIStyle paus,resume,restart,home;
	public AudioSource[] audioSources;
	InterstitialAd interstitialAd ;
	bool isLoaded;
	
	public void LoadInterstitial() {
		interstitialAd = new InterstitialAd("YOUR_PLACEMENT_ID");
		interstitialAd.Register(gameObject);
		interstitialAd.InterstitialAdDidLoad = OnInterstitialLoaded;
		interstitialAd.InterstitialAdDidFailWithError = OnInterstitialFailedToLoad;
		interstitialAd.InterstitialAdWillLogImpression = OnInterstitialLoggingImpression;
		interstitialAd.InterstitialAdDidClick = OnInterstitialClicked;
		interstitialAd.LoadAd();
	}
	
	
	/// <summary>
	/// Does nothing until OnInterstitialLoaded has set isLoaded.
	/// </summary>
	public void ShowInterstitial() {
		if(isLoaded){
			interstitialAd.Show();
			isLoaded = false;
		}
	}
	void OnDestroy()
	{
		if(interstitialAd != null){
			interstitialAd.Dispose();
		}
	}
	
	void Start () {
		LoadInterstitial();
	}
	
	
	
	void Update () {
		if(flag){
			if(paused){
				Time.timeScale = 0;
				flag = false;
				for(int i=0;i<audioSources.Length;i++){
					audioSources[i].Pause();
				}
			}
			else{
				// On resume, audio stays paused if sound is 1 and otherwise plays on from where it paused.
				if(PlayerPrefs.GetInt("sound")==1){
					for(int i=0;i<audioSources.Length;i++){
						audioSources[i].Pause();
					}
					
				}
				else{
					for(int i=0;i<audioSources.Length;i++){
						audioSources[i].UnPause();
					}
					
				}
				Time.timeScale = 1;
				flag = false;
			}
		}
		
	}
	void OnGUI(){
		// The button is a square 8% of the screen width wide, inset 2% from the top-left corner.
		if (GUI.Button(new Rect (Screen.width*0.02f,Screen.width*0.02f,Screen.width*0.08f,Screen.width*0.08f), string.Empty, paus)){
			// XOR with true flips paused on each click.
			paused ^=true;
			flag = true;
			if(paused){
				ShowInterstitial();
			}
			
		}
		// Pause() is called on every GUI pass while paused, not just once.
		if(paused){
			Pause();
			
		}
		
		
		
	}
	void OnInterstitialLoaded () {
		Debug.Log ("Interstitial ad loaded.");
		isLoaded = true;
	}
	static void OnInterstitialFailedToLoad (string error) {
		Debug.Log ("Interstitial ad failed to load with error: " + error);
		
	}
	
	static void OnInterstitialLoggingImpression () {
		Debug.Log ("Interstitial ad logged impression.");
	}
	
	static void OnInterstitialClicked () {
		Debug.Log ("Interstitial ad clicked.");
	}
	
}
