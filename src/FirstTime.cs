using UnityEngine;

public class FirstTime : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Requests the interstitial at scene start so it has time to load before it is shown.
        AdmobAd.Instance().LoadInterstitialAd();
    }

    // Update is called once per frame
    void Update() {

    }
}
