using UnityEngine;
using UnityEngine.Advertisements; 
using GoogleMobileAds.Api;

public class Planchette : MonoBehaviour {
	public Transform puntoMira;
	private float posy;
	private int cuantostouchesllevan = 0;
	private float dist;
	
	void Start(){
		posy = transform.position.y;
		lastpos = Vector3.zero;

		RequestInterstitial();
	}
	
	private bool dragging=false;
	private Vector3 offset;
	private Vector3 lastpos;
	private float distance;
	private Ray ray;
	private Vector3 rayPoint;
	private Ray grabRay;
	private Vector3 diff;
	
	void Update () {
		if(camIniSlerp.INITIALIZED && !Credits.showingCredits){
		
			transform.LookAt(puntoMira.position);
	
	 
		        if(Input.touchCount>0){
					if (Input.GetTouch(0).phase.Equals(TouchPhase.Began)) {	
						RaycastHit hit;
						Ray ray2 = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
						
						if (Physics.Raycast(ray2, out hit)) {
							if(cuantostouchesllevan<5){
								cuantostouchesllevan++;
							}else{
								if(Random.Range(1,100)<25){
									Debug.Log("ADS!");
									try {
										if (interstitial.IsLoaded()) {
											interstitial.Show();
										} else {
											// A load that failed is asked for again here, as a closed ad is.
											interstitial.Destroy();
											RequestInterstitial();
										}
									} catch (System.Exception) {
										Debug.Log("NO ADS");
									}
									cuantostouchesllevan=0;
								}
							}
							
							if(hit.transform.tag=="planchette"){
								distance = Vector3.Distance(transform.position, Camera.main.transform.position);
								grabRay = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
								rayPoint = grabRay.GetPoint(distance);
								lastpos = rayPoint;
								dragging = true;
							}
						}
					}
					
					if (Input.GetTouch(0).phase.Equals(TouchPhase.Moved) && dragging){
							distance = Vector3.Distance(transform.position, Camera.main.transform.position);
							ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
							rayPoint = ray.GetPoint(distance);
							
							diff=(rayPoint-lastpos);
							transform.position += diff;
							lastpos = rayPoint;
							transform.position = new Vector3(transform.position.x, posy, transform.position.z);
						}
					
					if (Input.GetTouch(0).phase.Equals(TouchPhase.Ended)) {
						dragging = false;
				}
		    }
		}
	}
	
	private InterstitialAd interstitial;
	
	private void RequestInterstitial()
	{
		#if UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(
		object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log(
			"HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialClosed event received");
		interstitial.Destroy();
		RequestInterstitial();
	}
	
	public void HandleInterstitialLeftApplication(
		object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialLeftApplication event received");
	}
}
