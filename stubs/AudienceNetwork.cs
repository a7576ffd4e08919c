// Stand-in for the AudienceNetwork ad SDK: no ad server is reached, and no ad is shown.
namespace AudienceNetwork {
	public class InterstitialAd {
		public InterstitialAd(string placementId){
		}
		public void Register(UnityEngine.GameObject gameObject){
		}
	}
}
