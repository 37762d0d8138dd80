/*
 * Loads an interstitial ad every time this component starts and a top banner only on the first
 * start in the process, then handles the Escape key per scene. On the menu scene, Escape first
 * closes the `re` canvas and otherwise quits. On any other scene, Escape closes the canvas where
 * one is checked, or else returns to "Main". The static `now` counter lets only one of every three
 * such returns show the interstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class AdsManager : MonoBehaviour
{
    private InterstitialAd interstitial;
    private AdRequest request;
    /// <summary>
    /// `now` is static, so it survives scene loads and steps 0 → 1 → 2 → 0 on each return to
    /// "Main"; only the 0 step shows the interstitial.
    /// </summary>
    public Canvas re; public static int now;
    void Start()
    {
        RequestInterstitial();
        if (first == true) { RequestBanner(); first = false; }
    }
   /// <summary>
   /// Static, so the banner is requested once per process, not again when a scene holding this
   /// component loads later.
   /// </summary>
   public static bool first = true;
    private void RequestBanner()
    {
        string adId = "YOUR_BANNER_AD_UNIT_ID";
        BannerView banner = new BannerView(adId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        banner.LoadAd(request);
    }
    private void RequestInterstitial()
    {
        string adId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        interstitial = new InterstitialAd(adId);
        request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    // Update is called once per frame
    void Update()
    {
       if(Input.GetKeyDown(KeyCode.Escape))
        {
            switch (Application.loadedLevelName)
            {
                case "Main":  
                    
                    // An open canvas takes the first Escape; only a second press, with the canvas
                    // hidden, quits.
                    if (re.enabled == false)
                    {
                        Application.Quit();
                    }
                    else
                    {
                        re.enabled = false;
                    }

                    break;
                case "Easy":
                case "Medium":
                case "Expert":
                    if (re.enabled == true)
                    {
                        re.enabled = false;
                    }
                    else
                    {
                        // Trace: returns with `now` at 0, 1, 2, 0 show the ad on the first and
                        // fourth only.
                        if (now == 0)
                        {
                            now = 1;
                            interstitial.Show();
                            Application.LoadLevel("Main");
                        }
                       else if (now == 1)
                        {
                            now = 2;
                            Application.LoadLevel("Main");
                        }
                        else
                        {
                            now = 0;
                            Application.LoadLevel("Main");
                        }
                    }
                    break;
                // Unlisted scenes skip the canvas check and always go back to "Main" through the
                // same three-step ad cycle.
                default:
                    if (now == 0)
                    {
                        now = 1;
                        interstitial.Show();
                        Application.LoadLevel("Main");
                    }
                    else if (now == 1)
                    {
                        now = 2;
                        Application.LoadLevel("Main");
                    }
                    else
                    {
                        now = 0;
                        Application.LoadLevel("Main");
                    }
                    break;
            }
          
        }
    }
}
