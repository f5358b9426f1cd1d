/*
 * Loads an item table from an XML file bundled with the app and turns every child of its
 * Item_Clean root into an ItemInfo handed to ItemManager.INSTANCE. Start launches a coroutine that
 * fetches the file with WWW and, once the download finishes, passes its text to Interpret for
 * parsing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;
using System.Globalization;


public class ItemParse : MonoBehaviour
{
	private string m_strName = "Item3.xml";

	// Use this for initialization
	void Start()
	{
		StartCoroutine(Process());
	}

	// Update is called once per frame
	void Update()
	{

	}

    IEnumerator Process()
	{
		string strPath = string.Empty;

		strPath = "jar:file://" + Application.dataPath + "!/assets/" + m_strName;

        WWW www = new WWW(strPath);
		// Yielding the WWW object suspends the coroutine until the download completes.
		yield return www;		

		Interpret(www.text);
	}

	void Interpret(string _strSource)
	{
		StringReader stringReader = new StringReader(_strSource);
		// The first character is read and discarded before parsing; if the rest fails to load, the
		// catch reparses the full, unshortened text.
		stringReader.Read();

		XmlNodeList _nodelist = null;
		XmlDocument _document = new XmlDocument();
		_document.XmlResolver = null;

		try
		{
			_document.LoadXml(stringReader.ReadToEnd());
		}
		catch (System.Exception)
		{
			_document.LoadXml(_strSource);
		}

		// A path relative to the document matches only a root element named Item_Clean, so any
		// other root yields no items.
		_nodelist = _document.SelectNodes("Item_Clean");
		foreach (XmlNode node in _nodelist)
		{
			if (node.Name.Equals("Item_Clean") && node.HasChildNodes)
			{

				foreach (XmlNode node2 in node.ChildNodes)
				{
					ItemInfo itemInfo = new ItemInfo();
					// Every child needs all fifteen attributes; a missing one makes GetNamedItem
					// return null and stops parsing. Float fields use the invariant culture, while
					// the int and long fields use the device's culture.
					itemInfo.ID = int.Parse(node2.Attributes.GetNamedItem("id").Value);
					itemInfo.NAME = node2.Attributes.GetNamedItem("name").Value;
					itemInfo.ICON = node2.Attributes.GetNamedItem("icon").Value;
					itemInfo.BUY_COST = long.Parse(node2.Attributes.GetNamedItem("buycost").Value);
                    itemInfo.COST_TYPE = int.Parse(node2.Attributes.GetNamedItem("costtype").Value);
                    itemInfo.SELL_COST = float.Parse(node2.Attributes.GetNamedItem("sellcost").Value, CultureInfo.InvariantCulture);
                    itemInfo.TYPE = int.Parse(node2.Attributes.GetNamedItem("type").Value);
                    itemInfo.LIKE_TOY = int.Parse(node2.Attributes.GetNamedItem("like_toy").Value);
					itemInfo.LIKE_FOOD = int.Parse(node2.Attributes.GetNamedItem("like_food").Value);
					itemInfo.HAIR_GRAM = float.Parse(node2.Attributes.GetNamedItem("hair_gram").Value, CultureInfo.InvariantCulture);
					itemInfo.VALUE = float.Parse(node2.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture);
					itemInfo.AMOUNT = float.Parse(node2.Attributes.GetNamedItem("amount").Value, CultureInfo.InvariantCulture);
					itemInfo.HAIR = node2.Attributes.GetNamedItem("hair").Value;
					itemInfo.PHOTO = node2.Attributes.GetNamedItem("photo").Value;
					itemInfo.Dialog = node2.Attributes.GetNamedItem("dig").Value;
					itemInfo.Text = node2.Attributes.GetNamedItem("text").Value;
                    ItemManager.INSTANCE.AddItem(itemInfo);
				}
			}
		}
	}

}
