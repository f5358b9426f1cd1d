/*
 * Reads static request flags on each Update, clears each one, and sets the matching bools on the
 * Animator of its own object. A fever flag only switches its dance on, and catDanceEnd turns all
 * three dances off together. The clean, eat and toy requests go through CatAction, which sets the
 * chosen bool and clears the other two, so at most one action is on.
 */
using UnityEngine;

/// <summary>
/// Turns the cat's requests into its Animator bools: a dance for each fever, and the clean, eat
/// and toy actions, one at a time.
/// </summary>
public class CatObjMgr : MonoBehaviour
{
    public static bool fever1Chk;
    public static bool fever2Chk;
    public static bool fever3Chk;
    public static bool catDanceEnd;
    public static bool firstTouchChk;
    public static bool catCleanChk;
    public static bool catEatChk;
    public static bool catToyChk;

    void Update()
    {
        Animator catAni = GetComponent<Animator>();
        if (fever1Chk)
        {
            fever1Chk = false;
            catAni.SetBool("fever1", true);
        }
        if (fever2Chk)
        {
            fever2Chk = false;
            catAni.SetBool("fever2", true);
        }
        if (fever3Chk)
        {
            fever3Chk = false;
            catAni.SetBool("fever3", true);
        }
        // This check follows the fever checks, so a fever raised in the same frame as catDanceEnd
        // ends up off.
        if (catDanceEnd) //피버 끝
        {
            catDanceEnd = false;
            catAni.SetBool("fever1", false);
            catAni.SetBool("fever2", false);
            catAni.SetBool("fever3", false);
        }
        if (catCleanChk)
        {
            catCleanChk = false;
            CatAction(catAni, "clean");
        }
        if (catEatChk)
        {
            catEatChk = false;
            CatAction(catAni, "eat");
        }
        if (catToyChk)
        {
            catToyChk = false;
            CatAction(catAni, "toy");
        }
    }

    /// <summary>
    /// If several actions are raised in one frame, the last handled wins, in the order clean, eat,
    /// toy.
    /// </summary>
    void CatAction(Animator catAni, string action)
    {
        catAni.SetBool("clean", action == "clean");
        catAni.SetBool("eat", action == "eat");
        catAni.SetBool("toy", action == "toy");
    }
}
