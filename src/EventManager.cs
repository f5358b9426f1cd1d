/*
 * Shows a timed event popup: when other code sets eventStart, Update clears it, and half a second
 * later the popup is filled from GM.DB at eventNum and shown, then hidden three seconds after
 * that.
 */
using UnityEngine;




public class EventManager : MonoBehaviour {
	
	
	
	void Start () {
		eventStart = false;
	}
	
	void Update () {
		
		if(eventStart)
		{
			eventStart = false;
			// Invoke looks methods up by their name string, so renaming EventOpenOn or EventEnd
			// makes the call find nothing.
			Invoke ("EventOpenOn", 0.5f);
		}
	}
	
	private string bgName;
	private string catName;
	public static bool eventStart;
	public static int eventNum;

	public GameObject _eventPopBg;
	public GameObject _eventPopBallon;
	public GameObject _eventTalk;
	public UILabel TalkText;

	public UISprite Bg2_Left;
	public UISprite Bg2_Right;
	public UISprite Cat;
	
	void EventOpenOn(){    
		EftSoundMgr.eventOn = true;
		_eventPopBg.SetActive (true); 
		Bg2_Left.spriteName =  GM.DB [eventNum].HAIR;
		Bg2_Right.spriteName =  GM.DB [eventNum].HAIR;
		Cat.spriteName =  GM.DB [eventNum].PHOTO;
		TalkText.text = GM.DB [eventNum].Dialog;		
		Invoke ("EventEnd", 3.0f);	
	}  
	void EventEnd() {
		_eventPopBg.SetActive (false);
	}

}
