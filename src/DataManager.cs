/*
 * Keeps the game's save state in PlayerPrefs as one Base64 string under the key "MemStr3". Values
 * are copied field by field between static fields on GM, BGController and SoundMgr and a SaveInfo
 * object, which BinaryFormatter turns into bytes. Loading runs when the component is enabled and
 * whenever loadData is set. Saving runs whenever saveData is set and when the component is
 * disabled. Other code asks for a save or load by setting one of the static flags, and Update does
 * the work on the next frame.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using UnityEngine;




public class DataManager : MonoBehaviour
{
	// 게임 종료시, 정지시 데이터 저장
	public static bool saveData;
	/// <summary>
	/// Set by other code to ask for a reload from PlayerPrefs; Update calls LoadData once and then
	/// clears it.
	/// </summary>
	public static bool loadData;

	void Awake ()
	{

		// 오브젝트가 파괴되지 않도록
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Runs before this object's Start and does the same restore as LoadData; with no stored key,
	/// the GM fields keep whatever values they already had.
	/// </summary>
	void OnEnable ()
	{
		if (PlayerPrefs.HasKey ("MemStr3")) 
		{
			// 변수 기본값 불러오기
			string _saveStr = PlayerPrefs.GetString("MemStr3");

			// A malformed stored string throws FormatException here, and a disallowed type throws
			// SerializationException at Deserialize; either way none of the assignments below run,
			// so no static field is changed.
			byte[] fromBase = System.Convert.FromBase64String(_saveStr);

			MemoryStream pDeserialize = new MemoryStream(fromBase);
			BinaryFormatter formatter = new BinaryFormatter();
			// The binder has to be set before Deserialize is called, because Deserialize asks it
			// to resolve every type name in the stored bytes.
			formatter.Binder = new SaveInfoBinder();

			SaveInfo _s = (SaveInfo)formatter.Deserialize(pDeserialize);

			// Each field goes back to the same static it was read from when saving (for example
			// save_AdsCount to GM.lastPlayTimeSecond), so adding a field means editing SaveData,
			// OnDisable, LoadData and this block together.
			GM.money = _s.save_Money;
			GM.cash = _s.save_Cash;
			GM.hairGetGram =_s.save_Hair;
			GM.cat_01_Hairuse = _s.save_catUSe_01;
			GM.cat_02_Hairuse = _s.save_catUSe_02;
			GM.cat_03_Hairuse = _s.save_catUSe_03;
			GM.cat_04_Hairuse = _s.save_catUSe_04;
			GM.cat_05_Hairuse = _s.save_catUSe_05;
			GM.cat_06_Hairuse = _s.save_catUSe_06;
			GM.cat_07_Hairuse = _s.save_catUSe_07;
			GM.cat_08_Hairuse = _s.save_catUSe_08;
			GM.cat_09_Hairuse = _s.save_catUSe_09;
			GM.cat_10_Hairuse = _s.save_catUSe_10;
			GM.cat_11_Hairuse = _s.save_catUSe_11;
			GM.cat_12_Hairuse = _s.save_catUSe_12;
			GM.cat_13_Hairuse = _s.save_catUSe_13;
			GM.cat_14_Hairuse = _s.save_catUSe_14;
			GM.cat_15_Hairuse = _s.save_catUSe_15;
			GM.cat_16_Hairuse = _s.save_catUSe_16;
			GM.cat_17_Hairuse = _s.save_catUSe_17;
			GM.cat_18_Hairuse = _s.save_catUSe_18;
			GM.cat_19_Hairuse = _s.save_catUSe_19;
			GM.cat_20_Hairuse = _s.save_catUSe_20;
			GM.cat_21_Hairuse = _s.save_catUSe_21;
			GM.cat_22_Hairuse = _s.save_catUSe_22;
			GM.cat_23_Hairuse = _s.save_catUSe_23;
			GM.cat_24_Hairuse = _s.save_catUSe_24;
			GM.cat_25_Hairuse = _s.save_catUSe_25;
			GM.cat_26_Hairuse = _s.save_catUSe_26;
			GM.gameFirstChk = _s.save_gameFirstChk;
			GM.hairCount = _s.save_hairCount;
			GM.houseBuff = _s.save_housebuff;
			GM.carBuff = _s.save_carbuff;
			BGController.houseBgNum = _s.save_houseBgnum;
			SoundMgr.soundChk = _s.save_sound;
			GM.CleanTimer = _s.save_CleanCount;
			GM.FoodTimer = _s.save_FoodCount;
			GM.ToyTimer = _s.save_ToyCount;
			GM.toyId = _s.save_ToyId;
			GM.foodId = _s.save_FoodId;
			GM.cleanId = _s.save_CleanId;
			GM.lastPlayTimeSecond = _s.save_AdsCount;
			GM.unityAdsTime = _s.save_AdsTimer;
			GM.preRewardOK = _s.save_preReward;
		}

	}

	void Start ()
	{

	}

	void Update ()
	{
		// Save is checked before load, so if both flags are set in the same frame, the current
		// values are written first and then read straight back.
		if (saveData) {
			SaveData ();
			// Cleared only after the call returns, so if SaveData throws, the flag stays set and
			// the save is tried again on the next frame.
			saveData = false;
		}

		if (loadData) {
			LoadData ();
			loadData = false;
		}
	}

	void SaveData ()
	{
		// Gathers the current values into a fresh SaveInfo; the set of fields must match what
		// LoadData restores.
		SaveInfo _s;
		_s = new SaveInfo ();
		_s.save_housebuff = GM.houseBuff;
		_s.save_carbuff = GM.carBuff;
		_s.save_Money = GM.money;
		_s.save_Cash = GM.cash;
		_s.save_Hair = GM.hairGetGram;
		_s.save_houseBgnum = BGController.houseBgNum;
		_s.save_gameFirstChk = GM.gameFirstChk;
		_s.save_hairCount = GM.hairCount;
		_s.save_sound = SoundMgr.soundChk;
		_s.save_catUSe_01 = GM.cat_01_Hairuse;
		_s.save_catUSe_02 = GM.cat_02_Hairuse;
		_s.save_catUSe_03 = GM.cat_03_Hairuse;
		_s.save_catUSe_04 = GM.cat_04_Hairuse;
		_s.save_catUSe_05 = GM.cat_05_Hairuse;
		_s.save_catUSe_06 = GM.cat_06_Hairuse;
		_s.save_catUSe_07 = GM.cat_07_Hairuse;
		_s.save_catUSe_08 = GM.cat_08_Hairuse;
		_s.save_catUSe_09 = GM.cat_09_Hairuse;
		_s.save_catUSe_10 = GM.cat_10_Hairuse;
		_s.save_catUSe_11 = GM.cat_11_Hairuse;
		_s.save_catUSe_12 = GM.cat_12_Hairuse;
		_s.save_catUSe_13 = GM.cat_13_Hairuse;
		_s.save_catUSe_14 = GM.cat_14_Hairuse;
		_s.save_catUSe_15 = GM.cat_15_Hairuse;
		_s.save_catUSe_16 = GM.cat_16_Hairuse;
		_s.save_catUSe_17 = GM.cat_17_Hairuse;
		_s.save_catUSe_18 = GM.cat_18_Hairuse;
		_s.save_catUSe_19 = GM.cat_19_Hairuse;
		_s.save_catUSe_20 = GM.cat_20_Hairuse;
		_s.save_catUSe_21 = GM.cat_21_Hairuse;
		_s.save_catUSe_22 = GM.cat_22_Hairuse;
		_s.save_catUSe_23 = GM.cat_23_Hairuse;
		_s.save_catUSe_24 = GM.cat_24_Hairuse;
		_s.save_catUSe_25 = GM.cat_25_Hairuse;
		_s.save_catUSe_26 = GM.cat_26_Hairuse;
		_s.save_AdsTimer = GM.unityAdsTime;
		_s.save_ToyCount = GM.ToyTimer;
		_s.save_FoodCount = GM.FoodTimer;
		_s.save_CleanCount = GM.CleanTimer;
		_s.save_ToyId = GM.toyId;
		_s.save_FoodId = GM.foodId;
		_s.save_CleanId = GM.cleanId;
		_s.save_AdsCount = GM.lastPlayTimeSecond;
		_s.save_preReward = GM.preRewardOK;



		BinaryFormatter formatter = new BinaryFormatter ();
		MemoryStream stream = new MemoryStream ();


		formatter.Serialize (stream, _s);

		// PlayerPrefs holds text, so the serialized bytes are stored as Base64; LoadData reverses
		// this with FromBase64String.
		string _saveStr = System.Convert.ToBase64String(stream.GetBuffer());	
		PlayerPrefs.SetString ("MemStr3", _saveStr);


		// Writes the preferences to storage now, rather than waiting for the application to quit.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Repeats SaveData's steps so the state is also written when the component is disabled or
	/// destroyed, as on application quit; the assignment order differs, but the same fields are
	/// written.
	/// </summary>
	void OnDisable ()
	{
		SaveInfo _s;
		_s = new SaveInfo ();
		_s.save_housebuff = GM.houseBuff;
		_s.save_carbuff = GM.carBuff;
		_s.save_Money = GM.money;
		_s.save_hairCount = GM.hairCount;
		_s.save_Cash = GM.cash;
		_s.save_houseBgnum = BGController.houseBgNum;
		_s.save_Hair = GM.hairGetGram;
		_s.save_gameFirstChk = GM.gameFirstChk;
		_s.save_sound = SoundMgr.soundChk;
		_s.save_catUSe_01 = GM.cat_01_Hairuse;
		_s.save_catUSe_02 = GM.cat_02_Hairuse;
		_s.save_catUSe_03 = GM.cat_03_Hairuse;
		_s.save_catUSe_04 = GM.cat_04_Hairuse;
		_s.save_catUSe_05 = GM.cat_05_Hairuse;
		_s.save_catUSe_06 = GM.cat_06_Hairuse;
		_s.save_catUSe_07 = GM.cat_07_Hairuse;
		_s.save_catUSe_08 = GM.cat_08_Hairuse;
		_s.save_catUSe_09 = GM.cat_09_Hairuse;
		_s.save_catUSe_10 = GM.cat_10_Hairuse;
		_s.save_catUSe_11 = GM.cat_11_Hairuse;
		_s.save_catUSe_12 = GM.cat_12_Hairuse;
		_s.save_catUSe_13 = GM.cat_13_Hairuse;
		_s.save_catUSe_14 = GM.cat_14_Hairuse;
		_s.save_catUSe_15 = GM.cat_15_Hairuse;
		_s.save_catUSe_16 = GM.cat_16_Hairuse;
		_s.save_catUSe_17 = GM.cat_17_Hairuse;
		_s.save_catUSe_18 = GM.cat_18_Hairuse;
		_s.save_catUSe_19 = GM.cat_19_Hairuse;
		_s.save_catUSe_20 = GM.cat_20_Hairuse;
		_s.save_catUSe_21 = GM.cat_21_Hairuse;
		_s.save_catUSe_22 = GM.cat_22_Hairuse;
		_s.save_catUSe_23 = GM.cat_23_Hairuse;
		_s.save_catUSe_24 = GM.cat_24_Hairuse;
		_s.save_catUSe_25 = GM.cat_25_Hairuse;
		_s.save_catUSe_26 = GM.cat_26_Hairuse;
		_s.save_AdsCount = GM.lastPlayTimeSecond;
		_s.save_ToyCount = GM.ToyTimer;
		_s.save_FoodCount = GM.FoodTimer;
		_s.save_CleanCount = GM.CleanTimer;
		_s.save_ToyId = GM.toyId;
		_s.save_FoodId = GM.foodId;
		_s.save_CleanId = GM.cleanId;
		_s.save_AdsTimer = GM.unityAdsTime;
		_s.save_preReward = GM.preRewardOK;

		BinaryFormatter formatter = new BinaryFormatter ();
		MemoryStream stream = new MemoryStream ();

		formatter.Serialize (stream, _s);

		string _saveStr = System.Convert.ToBase64String (stream.GetBuffer());

		PlayerPrefs.SetString ("MemStr3", _saveStr);

		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Same restore as OnEnable, reached through the loadData flag; with no stored key it returns
	/// without changing anything.
	/// </summary>
	void LoadData ()
	{

		if (PlayerPrefs.HasKey ("MemStr3")) {
			// 변수 기본값 불러오기
			string _saveStr = PlayerPrefs.GetString("MemStr3");

			byte[] fromBase = System.Convert.FromBase64String(_saveStr);

			MemoryStream pDeserialize = new MemoryStream(fromBase);
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Binder = new SaveInfoBinder();

			SaveInfo _s = (SaveInfo)formatter.Deserialize(pDeserialize);

			GM.money = _s.save_Money;
			GM.cash = _s.save_Cash;
			GM.hairGetGram =_s.save_Hair;
			GM.cat_01_Hairuse = _s.save_catUSe_01;
			GM.cat_02_Hairuse = _s.save_catUSe_02;
			GM.cat_03_Hairuse = _s.save_catUSe_03;
			GM.cat_04_Hairuse = _s.save_catUSe_04;
			GM.cat_05_Hairuse = _s.save_catUSe_05;
			GM.cat_06_Hairuse = _s.save_catUSe_06;
			GM.cat_07_Hairuse = _s.save_catUSe_07;
			GM.cat_08_Hairuse = _s.save_catUSe_08;
			GM.cat_09_Hairuse = _s.save_catUSe_09;
			GM.cat_10_Hairuse = _s.save_catUSe_10;
			GM.cat_11_Hairuse = _s.save_catUSe_11;
			GM.cat_12_Hairuse = _s.save_catUSe_12;
			GM.cat_13_Hairuse = _s.save_catUSe_13;
			GM.cat_14_Hairuse = _s.save_catUSe_14;
			GM.cat_15_Hairuse = _s.save_catUSe_15;
			GM.cat_16_Hairuse = _s.save_catUSe_16;
			GM.cat_17_Hairuse = _s.save_catUSe_17;
			GM.cat_18_Hairuse = _s.save_catUSe_18;
			GM.cat_19_Hairuse = _s.save_catUSe_19;
			GM.cat_20_Hairuse = _s.save_catUSe_20;
			GM.cat_21_Hairuse = _s.save_catUSe_21;
			GM.cat_22_Hairuse = _s.save_catUSe_22;
			GM.cat_23_Hairuse = _s.save_catUSe_23;
			GM.cat_24_Hairuse = _s.save_catUSe_24;
			GM.cat_25_Hairuse = _s.save_catUSe_25;
			GM.cat_26_Hairuse = _s.save_catUSe_26;
			GM.gameFirstChk = _s.save_gameFirstChk;
			GM.hairCount = _s.save_hairCount;
			GM.houseBuff = _s.save_housebuff;
			GM.carBuff = _s.save_carbuff;
			BGController.houseBgNum = _s.save_houseBgnum;
			SoundMgr.soundChk = _s.save_sound;
			GM.CleanTimer = _s.save_CleanCount;
			GM.FoodTimer = _s.save_FoodCount;
			GM.ToyTimer = _s.save_ToyCount;
			GM.toyId = _s.save_ToyId;
			GM.foodId = _s.save_FoodId;
			GM.cleanId = _s.save_CleanId;
			GM.lastPlayTimeSecond = _s.save_AdsCount;
			GM.unityAdsTime = _s.save_AdsTimer;
			GM.preRewardOK = _s.save_preReward;
		}
	}

	// 저장 데이터에서 SaveInfo와 기본 자료형만 허용
	sealed class SaveInfoBinder : SerializationBinder
	{
		/// <summary>
		/// BinaryFormatter calls this for each type name in the stream; returning a type lets that
		/// object be built, and throwing stops the whole Deserialize. SaveInfo is matched on its
		/// full name alone, so a different stored assembly name still maps to it.
		/// </summary>
		public override System.Type BindToType (string assemblyName, string typeName)
		{
			if (typeName == typeof(SaveInfo).FullName)
				return typeof(SaveInfo);

			// Any other type is looked up as "TypeName, AssemblyName"; a name that cannot be
			// resolved gives null and falls through to the exception.
			System.Type type = System.Type.GetType (typeName + ", " + assemblyName);
			if (type != null && IsAllowed (type))
				return type;

			throw new SerializationException ("Unexpected type in save data: " + typeName);
		}

		static bool IsAllowed (System.Type type)
		{
			// Arrays are judged by their element type, recursively, so int[] and string[][] pass,
			// while an array of any other class fails.
			if (type.IsArray)
				return IsAllowed (type.GetElementType ());

			// For example, System.Int32 and System.Boolean pass as primitives, while a generic
			// list or any user class fails and makes BindToType throw.
			return type.IsPrimitive
				|| type == typeof(string)
				|| type == typeof(decimal)
				|| type == typeof(System.DateTime)
				|| type == typeof(System.TimeSpan);
		}
	}
}
