/// <summary>
/// One save of the player's progress; DataManager copies these fields from and to the statics of
/// GM, BGController and SoundMgr, and stores the object with BinaryFormatter.
/// </summary>
[System.Serializable]
public class SaveInfo
{
    /// <summary>
    /// Money is a long, while Cash and Hair are stored as floats.
    /// </summary>
    public long save_Money;
    public float save_Cash;
    public float save_Hair;

    /// <summary>
    /// Twenty-six separate int fields rather than an array. BinaryFormatter stores fields by name,
    /// so renaming or removing one changes which saved data can still be read back.
    /// </summary>
    public int save_catUSe_01;
    public int save_catUSe_02;
    public int save_catUSe_03;
    public int save_catUSe_04;
    public int save_catUSe_05;
    public int save_catUSe_06;
    public int save_catUSe_07;
    public int save_catUSe_08;
    public int save_catUSe_09;
    public int save_catUSe_10;
    public int save_catUSe_11;
    public int save_catUSe_12;
    public int save_catUSe_13;
    public int save_catUSe_14;
    public int save_catUSe_15;
    public int save_catUSe_16;
    public int save_catUSe_17;
    public int save_catUSe_18;
    public int save_catUSe_19;
    public int save_catUSe_20;
    public int save_catUSe_21;
    public int save_catUSe_22;
    public int save_catUSe_23;
    public int save_catUSe_24;
    public int save_catUSe_25;
    public int save_catUSe_26;

    public bool save_gameFirstChk;
    /// <summary>
    /// Shed hairs are saved only as a count, and the hair objects are made again from it.
    /// </summary>
    public int save_hairCount;
    /// <summary>
    /// houseBuff is a float, compared in CatAi against the int hairCount as the hair limit.
    /// </summary>
    public float save_housebuff;
    public float save_carbuff;
    public int save_houseBgnum;
    public bool save_sound;

    public float save_CleanCount;
    public float save_FoodCount;
    public float save_ToyCount;
    public int save_ToyId;
    public int save_FoodId;
    public int save_CleanId;

    /// <summary>
    /// Ad count, ad timer and the pre-reward state are saved together.
    /// </summary>
    public int save_AdsCount;
    public float save_AdsTimer;
    public bool save_preReward;
}
