/*
 * Turns a hair sprite into a pickup: Start shows the sprite named by hairSprStr, and a click on an
 * object tagged Hair banks its grams, cues the pickup text, flags a save and destroys the object.
 */
using UnityEngine;

public class Hair : MonoBehaviour 
{
    public UISprite _hairSpr;
    public GameObject hairObj;

    public string hairSprStr;
    public float hairGram;
    
	// Use this for initialization
	void Start () 
    {
        _hairSpr.spriteName = hairSprStr;
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    void OnClick()
    {
        // Clicks are ignored while the main popup is open.
        if(!GM.mainPopUpOpneChk)
        {
            if(hairObj.GetComponent<Collider>().tag=="Hair")
            {
                // The gain is hairGram plus GM.CleanUseIndex, so a 0.5 hair with an index of 1
                // adds 1.5.
                GM.hairGetGram += hairGram + GM.CleanUseIndex;
                GM.hairCount--;
                HairAniMgr.hairtextchk = true;

                DataManager.saveData = true;
                Debug.Log(GM.hairCount);
                DestroyImmediate(gameObject);
            }

        }           
    }
}
