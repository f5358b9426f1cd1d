/*
 * Shows a short exclamation after a hair pickup. Hair sets the static hairtextchk flag, and the
 * next Update clears it, activates hairtext and fills the label with one of four random strings;
 * HairAniEnd hides it again.
 */
using UnityEngine;

public class HairAniMgr : MonoBehaviour 
{

    public GameObject hairtext;
    public UILabel h_Text;
    public static bool hairtextchk;
    
    string textList;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (hairtextchk)
        {
            // Random.Range with int arguments excludes the upper bound, so randnum is 0 to 3 and
            // one branch always matches.
            int randnum = Random.Range(0, 4);
            // Clearing the flag first makes each pickup show the text once, not on every frame.
            hairtextchk = false;
            hairtext.SetActive(true);

            if(randnum==0)
            {
                h_Text.text = "줍!";
            }
            else if(randnum==1)
            {
                h_Text.text = "털줍!";
            }
            else if(randnum == 2)
            {
                h_Text.text = "줍줍!!";
            }
            else if (randnum == 3)
            {
                h_Text.text = "악!";
            }
        }
	}
    void HairAniEnd()
    {
        hairtext.SetActive(false);
    }

}
