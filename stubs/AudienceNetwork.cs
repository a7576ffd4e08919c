// Stand-in for the AudienceNetwork ad SDK: no ad server is reached and no ad is shown. Loading
// answers at once through the did-load callback, showing through the impression callback.
using System;

namespace AudienceNetwork {
	public class InterstitialAd {
		public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick;
		public Action<string> InterstitialAdDidFailWithError;

		public InterstitialAd(string placementId){
		}
		public void Register(UnityEngine.GameObject gameObject){
		}
		public void LoadAd(){
			if(InterstitialAdDidLoad != null) InterstitialAdDidLoad();
		}
		public void Show(){
			if(InterstitialAdWillLogImpression != null) InterstitialAdWillLogImpression();
		}
		public void Dispose(){
			InterstitialAdDidLoad = InterstitialAdWillLogImpression = InterstitialAdDidClick = null;
			InterstitialAdDidFailWithError = null;
		}
	}
}
