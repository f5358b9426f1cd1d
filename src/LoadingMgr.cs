using UnityEngine;

public class LoadingMgr : MonoBehaviour {

    public GameObject loadingBg;
    public UILabel loadingText;
    private float loadingCount;
    // Use this for initialization
    void Start () {
        loadingCount = 0;
        loadingText.text = LoadingText.selectText;
    }
	
	// Update is called once per frame
	void Update () {

        // Grows at half real time, so passing 2.5 takes about 5 seconds.
        loadingCount += Time.deltaTime * 0.5f;
        if(loadingCount > 2.5f)
        {
            loadingBg.SetActive(false);
            // Destroying this object stops further counting after the background is hidden.
            Destroy(gameObject);
        }
	}
}
