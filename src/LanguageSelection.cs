using UnityEngine;

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{

    public LanguageSelection()
    {
    }

    private void Awake()
    {
        this.mList = base.GetComponent<UIPopupList>();
        this.Refresh();
    }

    private void Start()
    {
        // Hooked after Awake's Refresh, so setting the initial value isn't routed back into
        // Localization.language.
        EventDelegate.Add(this.mList.onChange, () => {
            Localization.language = UIPopupList.current.value;
        });
    }

    public void Refresh()
    {
        // Does nothing if called before Awake.
        if (this.mList != null)
        {
            if (Localization.knownLanguages != null)
            {
                // Cleared first so repeated refreshes don't duplicate entries.
                this.mList.Clear();
                string[] array = Localization.knownLanguages;
                for (int i = 0; i < array.Length; i++)
                {
                    string item = array[i];
                    this.mList.items.Add(item);
                }
                this.mList.value = Localization.language;
            }
        }
    }

    private UIPopupList mList;
}
