using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Keeps the item DB (GM.DB) in one PlayerPrefs string under "ItemDB": "ID:AMOUNT:VALUE" for every
/// item, joined by ";". Sits on the DataManager object, so it lives across scenes.
/// </summary>
public class DBMgr : MonoBehaviour
{
    public static bool saveData;
    public static bool loadData;

    void Update()
    {
        if (GM.DB == null)
        {
            return;
        }
        if (saveData)
        {
            saveData = false;
            List<string> items = new List<string>();
            foreach (ItemInfo item in GM.DB.Values)
            {
                items.Add(item.ID + ":" + item.AMOUNT.ToString(CultureInfo.InvariantCulture) + ":" + item.VALUE.ToString(CultureInfo.InvariantCulture));
            }
            PlayerPrefs.SetString("ItemDB", string.Join(";", items));
            PlayerPrefs.Save();
        }
        if (loadData)
        {
            loadData = false;
            // 저장된 값이 없으면 아무것도 하지 않는다.
            if (PlayerPrefs.HasKey("ItemDB"))
            {
                foreach (string entry in PlayerPrefs.GetString("ItemDB").Split(';'))
                {
                    string[] part = entry.Split(':');
                    ItemInfo item;
                    if (part.Length == 3 && GM.DB.TryGetValue(int.Parse(part[0]), out item))
                    {
                        item.AMOUNT = float.Parse(part[1], CultureInfo.InvariantCulture);
                        item.VALUE = float.Parse(part[2], CultureInfo.InvariantCulture);
                    }
                }
            }
        }
    }
}
