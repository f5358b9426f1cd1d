using UnityEngine;

public class AutoTrancScene : MonoBehaviour {

    public float limit = 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Two units per second: 6.5 is passed after about 3.25 seconds.
        limit = limit + Time.deltaTime * 2f;

        if(limit > 6.5f)
        {
            AutoFadeAlternative aa = this.GetComponent<AutoFadeAlternative>();

            aa.ToEnd = true;
        }
    
	}
}
