using UnityEngine;

/// <summary>
/// The toy in the room: shows the icon of the toy in use (_selectedToyId), hides it when its timer
/// runs out.
/// </summary>
public class ToyObjMgr : MonoBehaviour
{
    public static bool toyUseChk;
    public static int _selectedToyId;
    public static bool toyDelete;

    public UISprite toySprite;

    void Update()
    {
        if (toyUseChk)
        {
            toyUseChk = false;
            toySprite.gameObject.SetActive(true);
            toySprite.spriteName = ShopController.itemDB[_selectedToyId].ICON;
        }
        if (toyDelete)
        {
            toyDelete = false;
            toySprite.gameObject.SetActive(false);
        }
    }
}
