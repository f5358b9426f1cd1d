/*
 * Holds one item's catalogue data behind plain get/set properties that neither check nor convert
 * values: ID, name, icon, buy and sell prices, currency type, a type code, toy and food preference
 * values, hair grams, value, amount and several strings. ItemManager stores these objects keyed by
 * ID.
 */
using UnityEngine;

/// <summary>
/// Unity's serializer picks up only public or [SerializeField] fields, so these private fields are
/// filled through the properties, not by the Inspector.
/// </summary>
[System.Serializable]
public class ItemInfo 
{
	int m_nID;	// 아이템 ID.
	string m_strName;	// 이름.
	string m_strIcon; 	// 아이콘.

	long m_nBuyCost;	// 구매 가격.
	int m_nCostType;	// 재화 구분 (1: 금덩이, 0: 코인)
    /// <summary>
    /// The sell price is a float, while the buy price is a long.
    /// </summary>
    float m_nSellCost;	// 판매 가격.
    /// <summary>
    /// ItemManager.GetFoodItem treats a type of 2 as food.
    /// </summary>
    int m_type;

    int i_like_toy;
    int i_like_food;
    float i_hair_gram;

    float i_value;
    float i_amount;

    string i_strHair;
    string i_strPhoto;
    string i_strDig;
    string i_strText;
	
	/// <summary>
	/// Leaves every field at its default, 0 for numbers and null for strings, until the properties
	/// are set.
	/// </summary>
	public ItemInfo()
	{
	}

    /// <summary>
    /// ItemManager.AddItem keys the catalogue on this value, so a second item with the same ID is
    /// dropped.
    /// </summary>
    public int ID
    {
        set
        {
            m_nID = value;
        }
        get
        {
            return m_nID;
        }
    }

    public string NAME
    {
        set
        {
            m_strName = value;
        }
        get
        {
            return m_strName;
        }
    }

    public string ICON
    {
        set
        {
            m_strIcon = value;
        }
        get
        {
            return m_strIcon;
        }
    }

    public long BUY_COST
    {
        set
        {
            m_nBuyCost = value;
        }
        get
        {
            return m_nBuyCost;
        }
    }

    public int COST_TYPE
    {
        set
        {
            m_nCostType = value;
        }
        get
        {
            return m_nCostType;
        }
    }

    public float SELL_COST
    {
        set
        {
            m_nSellCost = value;
        }
        get
        {
            return m_nSellCost;
        }
    }

    /// <summary>
    /// Compared against 2 by ItemManager.GetFoodItem to pick out food items.
    /// </summary>
    public int TYPE
    {
        set
        {
            m_type = value;
        }
        get
        {
            return m_type;
        }
    }

    public int LIKE_TOY
    {
        set
        {
            i_like_toy = value;
        }
        get
        {
            return i_like_toy;
        }
    }

    public int LIKE_FOOD
    {
        set
        {
            i_like_food = value;
        }
        get
        {
            return i_like_food;
        }
    }

    public float HAIR_GRAM
    {
        set
        {
            i_hair_gram = value;
        }
        get
        {
            return i_hair_gram;
        }
    }

    public float VALUE
    {
        set
        {
            i_value = value;
        }
        get
        {
            return i_value;
        }
    }

    public float AMOUNT
    {
        set
        {
            i_amount = value;
        }
        get
        {
            return i_amount;
        }
    }

    public string HAIR
    {
        set
        {
            i_strHair = value;
        }
        get
        {
            return i_strHair;
        }
    }

    public string PHOTO
    {
        set
        {
            i_strPhoto = value;
        }
        get
        {
            return i_strPhoto;
        }
    }

    /// <summary>
    /// Backed by i_strDig.
    /// </summary>
    public string Dialog
    {
        set
        {
            i_strDig = value;
        }
        get
        {
            return i_strDig;
        }
    }

    public string Text
    {
        set
        {
            i_strText = value;
        }
        get
        {
            return i_strText;
        }
    }
}
