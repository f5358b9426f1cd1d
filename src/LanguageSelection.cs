/*
 * Fills the attached popup list with the known localization languages, selects the current one,
 * and switches the active language whenever the player picks another entry.
 */
using UnityEngine;

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{

    private void Awake()
    {
        mList = GetComponent<UIPopupList>();
        // Populated in Awake so the list already holds entries before Start subscribes to changes.
        Refresh();
    }

    private void Start()
    {
        EventDelegate.Add(mList.onChange, () => {
            Localization.language = UIPopupList.current.value;
        });
    }

    public void Refresh()
    {
        if (mList != null)
        {
            if (Localization.knownLanguages != null)
            {
                // Clearing first lets Refresh run repeatedly without appending the languages
                // twice.
                mList.Clear();
                foreach (string item in Localization.knownLanguages)
                {
                    mList.items.Add(item);
                }
                mList.value = Localization.language;
            }
        }
    }

    private UIPopupList mList;
}
