using UnityEngine;
using UnityEngine.SceneManagement;

public class PlorogScene : MonoBehaviour {

    public static bool titleBtn = false;


    // Use this for initialization
    void Start () {
        // Clears a leftover true so the fade does not start as soon as the scene loads.
        titleBtn = false;

    }
	
	// Update is called once per frame
	void Update () {
        if (titleBtn)
        {
            titleBtn = false;
            // Fails if AutoFadeAlternative is not on this object.
            TranceScene();
        }
    }
    public void TranceScene()
    {
        AutoFadeAlternative af = GetComponent<AutoFadeAlternative>();
        af.ToEnd = true;
    } 
}
