using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests one bottom smart banner on Start; the bannerView field holds it for the life of this
/// component, and OnDestroy destroys it.
/// </summary>
public class GoogleAds : MonoBehaviour {

    private AdRequest adRequest;
    private BannerView bannerView;

    public static bool googleAdsReadyChk;

    // Use this for initialization
    void Start () {
        RequestBanner();
    }
	
    // Update is called once per frame
	void Update ()
    {

    }

    // The banner outlives this component unless it is destroyed with it.
    void OnDestroy ()
    {
        if (bannerView != null)
            bannerView.Destroy();
    }

    private void RequestBanner()
    {
        // ここに取得したアドモブのユニットIDを挿入
        string _AD_UNIT_ID = "YOUR_AD_UNIT_ID";

        bannerView = new BannerView(_AD_UNIT_ID, AdSize.SmartBanner, AdPosition.Bottom);

        // 配置とプラットフォームを指定して広告を作る
        // リクエストに広告ロードを依頼
        AdRequest request = new AdRequest.Builder().Build();
        // The load request is built inline, so the adRequest field plays no part in it.
        bannerView.LoadAd(request);

        // バナーを画面に表示する
        bannerView.Show();
    }
}
