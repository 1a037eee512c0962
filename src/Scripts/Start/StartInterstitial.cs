/*
 * On start, sets targeting keywords on the interstitial ad manager and then prepares an
 * interstitial for the given ad unit.
 */
using UnityEngine;

public class StartInterstitial : MonoBehaviour {

	void Start () {

		string[] keywords = new string[]{"Harry Potter", "Magia", "Magic", "Bruxa", "Filme", "Cinema", "livro", "Disney", "Hogtwards"};

		EasyGoogleMobileAds.GetInterstitialManager ().SetKeywords (keywords);
		EasyGoogleMobileAds.GetInterstitialManager ().PrepareInterstitial ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		
	}

}
