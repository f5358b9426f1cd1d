/*
 * Button handlers for the main screen, each raising one static request flag on GM and doing
 * nothing else. Raising a flag again before GM reads it has the same effect as raising it once.
 * Nothing here checks which popup is open; GM decides what each request means.
 */
using UnityEngine;

/// <summary>
/// Handlers of the main screen's buttons. Each only raises a static flag that GM picks up on its
/// next Update and clears.
/// </summary>
public class MainButtonMg : MonoBehaviour {

    public void ShopOpenBtn()
    {
        GM.shopOpenOn = true;
    }

    public void ShopCloseBtn()
    {
        GM.shopCloseOn = true;
    }

    public void InfoOpenBtn()
    {
        GM.InfoPopOpen = true;
    }

    public void InfoCloseBtn()
    {
        GM.InfoPopClose = true;
    }

    public void ItemOpenBtn()
    {
        GM.itemOpenOn = true;
    }

    public void ItemCloseBtn()
    {
        GM.itemCloseOn = true;
    }

    public void MakeOpenBtn()
    {
        GM.makeOpenOn = true;
    }

    public void MakeCloseBtn()
    {
        GM.makeCloseOn = true;
    }

    /// <summary>
    /// Both make popups wire their MakeNorBtn to this same handler.
    /// </summary>
    public void MakeNorBtn()
    {
        GM.makeNorBtn = true;
    }

    public void MakeSpBtn()
    {
        GM.makeSpBtn = true;
    }

    public void MakeCancleBtn()
    {
        GM.makeCancle = true;
    }

    /// <summary>
    /// Called both by the menu's HelpOpenBtn and by the one inside the option popup.
    /// </summary>
    public void HelpOpenBtn()
    {
        GM.helpOpenOn = true;
    }

    public void HelpCloseBtn()
    {
        GM.helpCloseOn = true;
    }

    public void OptionOpenBtn()
    {
        GM.optionOpenOn = true;
    }

    public void OptionCloseBtn()
    {
        GM.optionCloseOn = true;
    }

    public void QuitYesBtn()
    {
        GM.quitPopYes = true;
    }

    public void QuitNoBtn()
    {
        GM.quitPopNo = true;
    }

    /// <summary>
    /// Sound on and off use two separate flags, so both can be pending at once.
    /// </summary>
    public void SoundOnBtn()
    {
        GM.soundOn = true;
    }

    public void SoundOffBtn()
    {
        GM.soundOff = true;
    }

    public void MouseGetPopCloseBtn()
    {
        GM.mouseGetPopClose = true;
    }

    /// <summary>
    /// Closing the start popup raises GM.firstPopChk rather than a close flag of its own.
    /// </summary>
    public void StartPopCloseBtn()
    {
        GM.firstPopChk = true;
    }
}
