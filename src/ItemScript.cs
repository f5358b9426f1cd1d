/*
 * Backs one item cell in the shop, info and brush lists: a SetInfo_ method stores the ItemInfo and
 * fills the labels for its screen, and Update keeps redrawing the amount or price as long as the
 * matching flag is set. Clicks are routed by GM.menuChk to the owning ShopController. The static
 * popChk is shared by all cells and by InfoPopController, which sets it while a popup is open.
 */
using UnityEngine;
using System.Globalization;

[System.Serializable]
public class ItemScript : MonoBehaviour {     
    
    public UISprite  m_sprIcon;
    public UILabel m_nameText;
    public UILabel m_buyCost;
	public UILabel i_catName;
    public UILabel i_hairTotal;
    public UILabel i_like;
    public UILabel i_condition;
    public UILabel i_hair_gram;
    public UILabel i_value;
    public UILabel i_cleanName;
    public UILabel i_clean_num;
    public UILabel i_desire_Text;
    public GameObject notUseSpr_cat;
    public GameObject notUseSpr_des;
	public UISprite brushCur;

    public ShopController m_cParent1;
    public ItemInfo m_Item;
    private bool numChk = false;
    private bool priceChk = false;
    /// <summary>
    /// Every ItemScript's Start sets this to false, so a cell created while a popup is open clears
    /// the flag as well.
    /// </summary>
    public static bool popChk; //팝업창이 켜져있는지 존재유무

	// Use this for initialization
	void Start ()
	{
        popChk = false;
    }

	// Update is called once per frame
	void Update ()
	{
        // Redrawn each frame rather than once, so a change to m_Item's AMOUNT shows without
        // calling SetInfo_InfoClean again.
        if(numChk) //보유량
        {
            i_clean_num.text = m_Item.AMOUNT.ToString() + "個";
        }
        if(priceChk) //가격
        {
            // Example: COST_TYPE 0 with BUY_COST 12345 shows お金12,345; TYPE 1 or 6 with VALUE 1
            // shows the owned text in place of a price. COST_TYPE values other than 0, 5 and 6
            // leave the label unchanged.
            if (m_Item.COST_TYPE == 0) //일반돈
            {
				if(m_Item.TYPE == 1 || m_Item.TYPE == 6)
				{
					if(m_Item.VALUE == 1) //몇가지 예외처리
					{
                        //다이아돈 이미구매
						m_buyCost.text = "保有している。";    //0.1업데이트
					}
					else //가격표시
					{
                        //다이아돈 지불
                        m_buyCost.text = "お金" + string.Format("{0:#,0}", m_Item.BUY_COST);  //0.1업데이트
                    }
					
				}
				else
				{
					m_buyCost.text = "お金" + string.Format("{0:#,0}", m_Item.BUY_COST);
				}
            }
            else if(m_Item.COST_TYPE == 5) //판매가격
            {
                // The ja-JP currency format shows the yen sign with no decimal places, so a
                // SELL_COST of 1500 shows as 1,500 after the sign.
                m_buyCost.text = string.Format(CultureInfo.GetCultureInfo("ja-JP"),"{0:C}", m_Item.SELL_COST);
            }
            else if(m_Item.COST_TYPE == 6) //매매돈
            {
                if (m_Item.TYPE == 1 || m_Item.TYPE == 6)
                {
                    if (m_Item.VALUE == 1) //몇가지 예외처리
                    {
                        //다이아돈 이미구매
                        m_buyCost.text = "保有している。";  //0.1업데이트
                    }
                    else
                    {
                        //다이아돈 지불
                        m_buyCost.text = "マタタビ" + m_Item.BUY_COST + "個"; //0.1업데이트
                    }
                }
                else
                {
                    // Unlike the money price, this count is not grouped: 12345 shows as
                    // マタタビ12345個.
                    m_buyCost.text = "マタタビ" + m_Item.BUY_COST + "個";
                }
            }
        }
    }

    public void SetInfo_Shop(ItemInfo itemInfo)
    {
        m_Item = itemInfo;
        m_sprIcon.spriteName = m_Item.ICON;
        m_nameText.text = m_Item.NAME.ToString();
        // Only the shop setup turns on price redrawing; the other SetInfo_ methods leave priceChk
        // as it was.
        priceChk = true;
    }
	public void SetInfo_InfoClean(ItemInfo itemInfo)
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
		i_cleanName.text = m_Item.NAME.ToString();
        numChk = true;
	}

    public void SetInfo_InfoDesire(ItemInfo itemInfo)
    {
        m_Item = itemInfo;
        m_sprIcon.spriteName = m_Item.ICON;
        i_desire_Text.text = m_Item.NAME.ToString();
    }

	public void SetInfo_InfoUseDesire(ItemInfo itemInfo) //욕망아이템 열었을때
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
		i_desire_Text.text = m_Item.NAME.ToString();
		notUseSpr_des.SetActive (false);
	}

    public void SetInfo_InfoCat(ItemInfo itemInfo)
    {
        m_Item = itemInfo;
        m_sprIcon.spriteName = m_Item.ICON;
    }

	public void SetInfo_UseBrush(ItemInfo itemInfo) //브러쉬 열었을때
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
	}

	public void SetInfo_InfoUseCat(ItemInfo itemInfo) //고양이 열었을때
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
		notUseSpr_cat.SetActive (false);
	}

	public void SetSelected(bool bSelected) //브러쉬 선택했을때
	{
		brushCur.gameObject.SetActive (bSelected);
	}

    /// <summary>
    /// NGUI sends OnClick to the clicked object; menu 2 opens info only while no popup is open,
    /// whereas menu 6 calls InfoSelectItem without checking popChk.
    /// </summary>
    void OnClick()
    {
        switch(GM.menuChk)
        {
            case 1: //상점
                m_cParent1.SelectItem(this);
                break;
            case 2: //인포창
                if(!popChk)
                {
                    Debug.Log("선택누름2_1");
                    m_cParent1.InfoSelectItem(this);
                    Debug.Log("선택누름2_2");
                }
                break;
			case 3:
				m_cParent1.SelectItem(this);
				break;
		    case 4:
				m_cParent1.SelectItem(this);
			    break;
		    case 5:
			    m_cParent1.SelectItem(this);
			    break;
		    case 6:
			    m_cParent1.InfoSelectItem(this);
			    break;
            default:
                Debug.Log("올바른 값이 안들어옴");
                break;
        }
    }
}
