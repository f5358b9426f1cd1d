/*
 * Keeps the item catalogue as a dictionary from item ID to ItemInfo inside a singleton component
 * that is found or created lazily. Callers reach it through INSTANCE, fill it with AddItem and
 * read it through the lookup methods.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemManager : MonoBehaviour 
{
	static object m_pLock		= new object();	// 멀티 쓰래드 관련 lock.
	static ItemManager m_pInstance;	//인스턴스 객체 선언. 
	
	Dictionary<int, ItemInfo> m_dicData = new Dictionary<int, ItemInfo>();

	//인스턴스에 접근하기 위한 프로퍼티
	public static ItemManager INSTANCE
	{
		get
		{
			lock(m_pLock)
			{
				//인스턴스에 할당된 객체가 없다면 
				if( m_pInstance == null)
				{
					m_pInstance = (ItemManager)FindObjectOfType( typeof(ItemManager) );
					
					//인스턴스가 1개보다 많으면
					if( FindObjectsOfType(typeof(ItemManager)).Length > 1 )
					{
						// When several ItemManager components exist, the first one found is
						// returned and no new object is made.
						return m_pInstance;
					}
					
					//인스턴스를 생성.
					if( m_pInstance == null )
					{
						// A new object is built only when none exists; it is named after the type
						// and kept across scene loads.
						GameObject container = new GameObject();
						m_pInstance = container.AddComponent<ItemManager>();
						container.name = (typeof(ItemManager)).ToString();
					    DontDestroyOnLoad (container);					
					}
				}
			}
			
			return m_pInstance;
		}
	}	
	

	// 아이템 추가. ---------------------------------------------------------
	public void AddItem( ItemInfo _cInfo )
	{
		// A duplicate ID is ignored, so the first ItemInfo added for an ID stays.
		if( m_dicData.ContainsKey(_cInfo.ID) ) 
		{
			return;
		}
		m_dicData.Add( _cInfo.ID, _cInfo ); 
	}
	
	// ID로 아이템 얻기. ----------------------------------------------------
	public ItemInfo GetItem( int _nID )
	{
		if(m_dicData.ContainsKey(_nID))
			return m_dicData[_nID];

		return null;
	}	
	

	public ItemInfo GetFoodItem( int _nID )
	{
		// Indexing directly makes an unknown ID throw KeyNotFoundException, while a known non-food
		// item gives null.
		int itemType = m_dicData[_nID].TYPE;
		
		if( itemType== 2 )
			return m_dicData[_nID];
		
		return null;

	}	
	
	// 모든 아이템 얻기. ----------------------------------------------------
	public Dictionary<int, ItemInfo> GetAllItems()
	{
		return m_dicData; 
	}	
	
	// 종류가 몇개인지 얻기. ------------------------------------------------
	public int GetItemsCount()
	{
		return m_dicData.Count;	
	}		

}
