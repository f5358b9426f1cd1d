/*
 * Acts as the main game loop. Other scripts and buttons set public static flags, and Update polls
 * them every frame to open and close popups, run the clean, food and toy item timers, roll the
 * random fever and thief-mouse events, exchange gathered hair grams for money, and drive the
 * interstitial, rewarded and timed video ads. OnEnable loads the item table and seeds a new game
 * on the first enable. Start resets the flags and hooks the ad callbacks. StartPop runs 0.7 s
 * after the first Update to restore the room, any item still running and the ad cooldown. menuChk
 * and mainPopUpOpneChk together record the single popup that is open, and the Escape key closes it
 * through them.
 */
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class GM : MonoBehaviour
{
    /// <summary>
    /// Shown instead of a normal exchange once exchangeCount reaches 3. After each close,
    /// AdListener reloads it with the stored request.
    /// </summary>
    public static InterstitialAd mInterstitialAd;
    /// <summary>
    /// Kept so that AdListener can reload the interstitial with the same request after it closes.
    /// </summary>
    private AdRequest adRequest;

    /// <summary>
    /// Item table keyed by item ID. It is fetched again from ItemManager on every OnEnable.
    /// </summary>
    public static Dictionary<int, ItemInfo> DB;
    /// <summary>
    /// Item scripts indexed by ShopController.selectedIndex when a use flag arrives. InvenRefresh
    /// destroys their objects and empties the list.
    /// </summary>
    public static List<ItemScript> m_IItems = new List<ItemScript>();

    /// <summary>
    /// Per-category inventory entries. InvenRefresh destroys their objects and clears each of these
    /// lists whenever the shop, info or item popup closes.
    /// </summary>
    public static List<ItemScript> m_InvenCleanItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenBrushItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenToyItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenFoodItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenCatItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenDeaireItem = new List<ItemScript>();

    /// <summary>
    /// Rebuilt in StartPop from lastPlayTimeSecond to measure how long ago the timed ad was shown.
    /// </summary>
    private DateTime lastPlayTime;
    /// <summary>
    /// Whole seconds since 1970-01-01 UTC at the moment ShowRewardedAd_Time showed its ad.
    /// </summary>
    public static int lastPlayTimeSecond = 0;

    /// <summary>
    /// Open and close requests come in pairs set by other scripts. Update acts on each request and
    /// clears it; the open requests are ignored while another popup, a fever or the mouse popup
    /// blocks them.
    /// </summary>
    public static bool shopCloseOn;
    public static bool shopOpenOn;
    public static bool shopFirstChk;
    public static bool catFirstChk;
    public static bool toyFirstChk;
    public static bool foodFirstChk;
    public static bool brushFirstChk;
    public static bool desireFirstChk;

    public static bool InfoPopClose;
    public static bool InfoPopOpen;

    public static bool itemOpenOn;
    public static bool itemCloseOn;

    public static bool makeOpenOn;
    public static bool makeCloseOn;

    public static bool helpOpenOn;
    public static bool helpCloseOn;

    public static bool optionOpenOn;
    public static bool optionCloseOn;

    /// <summary>
    /// True while a main popup is open. It stops a second popup from opening and turns Escape into
    /// "close the current popup" instead of "open the quit popup".
    /// </summary>
    public static bool mainPopUpOpneChk;
    public static bool firstInfoPopChk;

    /// <summary>
    /// Set in Start so that the first Update schedules StartPop exactly once.
    /// </summary>
    public static bool firstChk;
    public static bool firstPopChk;

    public GameObject _QuitPop;

    public static bool cleanUse;
    public static bool foodUse;
    public static bool toyUse;

    public static bool makeNorBtn;
    public static bool makeSpBtn;
    public static bool makeCancle;
    public static bool unityAdComplate;

    /// <summary>
    /// Seconds gathered toward the next fever roll. It is reset to 0 every time it passes 10.
    /// </summary>
    public float FeverTimer;
    public static bool feverTimeStart;
    public static bool feverTimeEnd;
    /// <summary>
    /// Fever gauge value. It starts at 1 and drains 0.2 per second, so a fever lasts about 5 s.
    /// </summary>
    public float FeverTimer2;

    /// <summary>
    /// Seconds gathered toward the next thief-mouse roll. It is reset every time it passes 60.
    /// </summary>
    public float MouseTimer;
    public float MouseTimer2;
    public static bool mouseTimeStart;
    public static bool mouseTimeEnd;

    public static List<GameObject> hair1 = new List<GameObject>();
    //고양이 털 사용 조건 
    public static int cat_01_Hairuse;
    public static int cat_02_Hairuse;
    public static int cat_03_Hairuse;
    public static int cat_04_Hairuse;
    public static int cat_05_Hairuse;
    public static int cat_06_Hairuse;
    public static int cat_07_Hairuse;
    public static int cat_08_Hairuse;
    public static int cat_09_Hairuse;
    public static int cat_10_Hairuse;
    public static int cat_11_Hairuse;
    public static int cat_12_Hairuse;
    public static int cat_13_Hairuse;
    public static int cat_14_Hairuse;
    public static int cat_15_Hairuse;
    public static int cat_16_Hairuse;
    public static int cat_17_Hairuse;
    public static int cat_18_Hairuse;
    public static int cat_19_Hairuse;
    public static int cat_20_Hairuse;
    public static int cat_21_Hairuse;
    public static int cat_22_Hairuse;
    public static int cat_23_Hairuse;
    public static int cat_24_Hairuse;
    public static int cat_25_Hairuse;
    public static int cat_26_Hairuse;
    public static int cat_27_Hairuse;
    public static bool catSelectPopOpen;

    public static bool mouseGetPopOpen;
    public static bool mouseGetPopClose;

    public static bool destroyHair;
    public static int destroyHair_Item;

    public static int catSelectNum;

    /// <summary>
    /// Records which popup is open: 0 none, 1 shop, 2 info, 3 make, 4 help, 5 option, 6 item, 7
    /// quit. Escape uses it to pick the close flag to raise.
    /// </summary>
    public static int menuChk;

    //게임 플레이 부터 저장되는 변수
    public static long money;
    public static float cash;

    /// <summary>
    /// Static, so it keeps its value for the life of the process. Only the first OnEnable in a
    /// session seeds new-game values; later enables ask DBMgr to load instead.
    /// </summary>
    public static bool gameFirstChk = false;

    public GameObject _optionPop;
    public GameObject _logoutpop;
    public GameObject _CatHair;
    public GameObject _CatHairTextObj;
    public GameObject _mouse;

    /// <summary>
    /// Remaining share, from 1 down to 0, of the clean, food and toy item in use. A value above 0
    /// when StartPop runs makes that item resume with the same share.
    /// </summary>
    public static float CleanTimer;
    public static float FoodTimer;
    public static float ToyTimer;

    public Transform _ObjectPool;

    /// <summary>
    /// Clamped by StartPop to the range 0..houseBuff; houseBuff starts at 30 on a new game.
    /// </summary>
    public static int hairCount;
    public int hairgetCount_new;

    /// <summary>
    /// carBuff is a percentage bonus added to the grams exchanged when the make popup opens.
    /// houseBuff caps hairCount in StartPop.
    /// </summary>
    public static float catTowerBuff;
    public static float houseBuff;
    public static float carBuff;
    /// <summary>
    /// Grams gathered so far. Both exchange methods add the computed total to money and reset this
    /// to 0.
    /// </summary>
    public static float hairGetGram;

    public UILabel _gram;
    public UILabel _money;
    public UILabel _cash;
    public UILabel _hair;
    public UILabel _bonus;

    public GameObject _shopPop;
    public GameObject _infoPop;

    public GameObject _itemPop;

    public GameObject _makePop_Normal;
    public GameObject _makePop_Spcial;

    public GameObject _helpPop;

    public GameObject _cleanIconObj;
    public GameObject _foodIconObj;
    public GameObject _toyIconObj;

    public GameObject _noAdsPop;
    public GameObject _mouseGetPop;

    public GameObject _succespop;
    public GameObject _startpop;

    public GameObject _catSet;

    public ShopController shopctl;

    public GameObject FeverGuageObj;
    public UISlider FGSlider;

    //UI배경 카테고리 클릭시 바뀌는 배경스프라이트
    public UISprite _shopBtn;
    public UISprite _infoBtn;
    public UISprite _makeBtn;
    public UISprite _helpBtn;
    public UISprite _itemBtn;
    public UISprite _cleanIcon;
    public UISprite _foodIcon;
    public UISprite _toyIcon;

    public UISlider CleanSlider;
    public UISlider FoodSlider;
    public UISlider ToySlider;

    public UISprite hair;
    public UILabel timeText;
    public GameObject soundOnBtn;
    public GameObject soundOffBtn;

    /// <summary>
    /// The VALUE of the item in use, which scales how fast its timer drains: a larger VALUE drains
    /// more slowly.
    /// </summary>
    private float CleanTime;
    private float FoodTime;
    private float ToyTime;
    /// <summary>
    /// The HAIR_GRAM of the item in use. It is reset to 0 when that item's timer runs out.
    /// </summary>
    public static float CleanUseIndex;
    private float FoodUseIndex;
    public static float ToyUseIndex;
    public static int hairGetCount;
    /// <summary>
    /// True while the clean item in use has ID 7, 8, 9 or 10.
    /// </summary>
    bool CleanAuto;

    /// <summary>
    /// True for the length of a fever. It stops new fever rolls, the mouse timer and the opening of
    /// popups.
    /// </summary>
    public static bool FeverIng;
    /// <summary>
    /// True while the mouse-caught popup is up. It pauses the mouse timer and blocks popups.
    /// </summary>
    public static bool MouseEvt;
    bool hairStart;
    /// <summary>
    /// 1 outside a fever and 100 during one. Update switches it as the fever starts and ends.
    /// </summary>
    public static float HairMakeTimer;

    public static bool achivmentOn;
    public static bool leaderBdOn;
    public static bool logoutOn;
    public static bool quitPopYes;
    public static bool quitPopNo;

    public static bool soundOn;
    public static bool soundOff;

    public UILabel warning;
    public GameObject _warningPop;
    public static bool warningChk;

    /// <summary>
    /// Cleared when warningChk dismisses the warning or when the mouse popup closes.
    /// </summary>
    bool mouseWarningOn;
    public float touchCount;
    public static int toyId;
    public static int foodId;
    public static int cleanId;
    public static bool toyIng;
    public static bool foodIng;
    public static bool cleanIng;

    /// <summary>
    /// Counts normal exchanges. When a press finds it at 3, that press shows the interstitial
    /// instead of exchanging.
    /// </summary>
    private int exchangeCount;
    public static bool adLoad;

    /// <summary>
    /// True while the timed-ad cooldown counts down; unityAdsTime holds the seconds left.
    /// </summary>
    bool unityAdsChk;
    public static float unityAdsTime;
    /// <summary>
    /// Gate for ShowRewardedAd_Time. It is set back to true whenever no cooldown is running.
    /// </summary>
    bool unityAdsCanViewChk;
    public static int hairUSe;
    /// <summary>
    /// totalGram is computed when the make popup opens. adsRewardGram is half of it and is paid on
    /// top only after a completed rewarded ad.
    /// </summary>
    int totalGram;
    private int adsRewardGram;

    bool noCatChk;

    /// <summary>
    /// Tells HandleShowResult whether a finished Unity ad was the timed reward (true) or the
    /// exchange bonus (false).
    /// </summary>
    public static bool timeAdsChk;

    /// <summary>
    /// One-frame triggers from other scripts. t1 pays the timed video reward and t2 pays the bonus
    /// exchange; Update clears each one before acting on it.
    /// </summary>
    public static bool t1;
    public static bool t2;
    public GameObject _timeRewardPop;
    /// <summary>
    /// Counts PreReward calls. On the first frame it exceeds 10, Update grants 100 cash once and
    /// sets preRewardOK.
    /// </summary>
    int preRewardChk;
    public static bool preRewardOK;

    private void OnEnable()
    {

        // ShopController gets its own result from a separate GetAllItems call. StartPop and the
        // item-resume branches in Update read that copy by ID.
        DB = ItemManager.INSTANCE.GetAllItems();
        ShopController.itemDB = ItemManager.INSTANCE.GetAllItems();
        // Preloads the rewarded interstitial so that ShowRewardedAd can find it ready later.
        AppLovin.LoadRewardedInterstitial();

        if (gameFirstChk == false)
        {
            gameFirstChk = true;
            // New-game defaults. The save request makes DataManager store them; soundOn makes the
            // first Update show the sound-on button.
            money = 5000;
            cash = 10;
            BGController.bgNum = 61;
            BGController.houseBgNum = 61;

            hairCount = 0;
            hairGetGram = 0;
            catTowerBuff = 0;
            houseBuff = 30;
            carBuff = 0;
            DataManager.saveData = true;
            soundOn = true;
            preRewardOK = false;
        }
        else
        {
            // A repeat enable in the same session reloads stored progress instead of resetting it.
            DBMgr.loadData = true;
        }

    }
    private void Start()
    {
        preRewardChk = 0;
        // The interstitial must exist before requestNewInterstitial, and before the close handler
        // is attached to it.
        mInterstitialAd = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");

        requestNewInterstitial();
        // Reloads the interstitial after it closes, so the next fourth exchange can show it again.
        mInterstitialAd.OnAdClosed += AdListener;
        // Completion of the rewarded interstitial only raises unityAdComplate; Update pays the
        // bonus on its next frame.
        AppLovin.RewardedInterstitialCompleted += RewardListener;

        exchangeCount = 0;
        warningChk = false;
        HairMakeTimer = 1;
        shopCloseOn = false;
        shopOpenOn = false;
        shopFirstChk = false;
        catFirstChk = false;
        toyFirstChk = false;
        foodFirstChk = false;
        brushFirstChk = false;
        desireFirstChk = false;

        InfoPopClose = false;
        InfoPopOpen = false;

        makeCloseOn = false;
        makeOpenOn = false;

        helpCloseOn = false;
        helpOpenOn = false;

        mainPopUpOpneChk = false;
        firstInfoPopChk = false;

        // Makes the first Update schedule StartPop 0.7 s later.
        firstChk = true;

        menuChk = 0;

        FeverTimer = 0;
        FeverIng = false;
        MouseEvt = false;
        feverTimeStart = false;

        FeverTimer2 = 1;
        hairStart = false;
        destroyHair_Item = 0;
        mouseWarningOn = false;

        // Makes the first Update request another interstitial load on top of the one just
        // requested.
        adLoad = true;
        hairgetCount_new = 0;

        touchCount = 0;

        cleanIng = false;

        timeAdsChk = false;

        totalGram = 0;
        adsRewardGram = 0;

        unityAdsCanViewChk = false;

        // Shows the sound button that matches the saved sound choice. Normal background music is
        // requested only when sound is on.
        if (SoundMgr.soundChk == true)
        {
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
            SoundMgr.norBgmOn = true;
        }
        else
        {
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
        }

        noCatChk = false;

        t1 = false;
        t2 = false;
    }
    void Update()
    {
        // PreReward calls are counted elsewhere. Once more than 10 arrive (for example the 11th),
        // 100 cash is added a single time and saved.
        if (!preRewardOK)
        {
            if (preRewardChk > 10)
            {
                cash += 100;
                preRewardOK = true;
                preRewardChk = 0;
                DataManager.saveData = true;
            }
        }
        // The triggers are cleared before the reward runs, so each one pays only once.
        if (t1)
        {
            t1 = false;
            VideoAdsReward();
        }
        if (t2)
        {
            t2 = false;
            TranceHairToMoneySP();
        }

        if (adLoad == true)
        {
            requestNewInterstitial();
            adLoad = false;
        }
        // soundOn and soundOff are one-shot requests. Each switches the buttons, stores the choice
        // in SoundMgr.soundChk and clears itself.
        if (soundOn == true)
        {
            soundOn = false;
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
            SoundMgr.norBgmOn = true;
            SoundMgr.titleBgmOn = false;
            SoundMgr.soundChk = true;
        }
        if (soundOff == true)
        {
            soundOff = false;
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
            GetComponent<AudioSource>().Stop();
            SoundMgr.soundChk = false;
        }

        // With no popup open, Escape opens the quit popup as menu 7. With a popup open, it raises
        // that popup's close flag, and in menu 7 it confirms quitting.
        if (Input.GetKeyDown(KeyCode.Escape) && mainPopUpOpneChk == false)
        {
            _QuitPop.SetActive(true);
            mainPopUpOpneChk = true;
            menuChk = 7;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && mainPopUpOpneChk == true)
        {
            if (menuChk == 1)
            {
                shopCloseOn = true;
            }
            else if (menuChk == 2)
            {
                InfoPopClose = true;
            }
            else if (menuChk == 3)
            {
                makeCloseOn = true;
            }
            else if (menuChk == 4)
            {
                helpCloseOn = true;
            }
            else if (menuChk == 5)
            {
                optionCloseOn = true;
            }
            else if (menuChk == 6)
            {
                itemCloseOn = true;
            }
            else if (menuChk == 7)
            {
                quitPopYes = true;
            }
        }

        // Saving is requested from both managers, and the quit runs through Invoke 0.5 s later, so
        // frames keep running after the save flags are set.
        if (quitPopYes == true)
        {
            quitPopYes = false;
            _QuitPop.SetActive(false);
            DataManager.saveData = true;
            DBMgr.saveData = true;
            Invoke("QuitApp", 0.5f);
        }
        else if (quitPopNo == true)
        {
            mainPopUpOpneChk = false;
            menuChk = 0;
            quitPopNo = false;
            _QuitPop.SetActive(false);
        }

        _cash.text = cash.ToString();

        // Every 60 s outside a fever and outside the mouse popup, Range(0, 5) returns one of 0..4.
        // Only 3 starts the thief mouse, a 1 in 5 chance per roll.
        if (MouseEvt == false && FeverIng == false)
        {
            MouseTimer += Time.deltaTime;

            if (MouseTimer > 60f)
            {
                int ramNum = UnityEngine.Random.Range(0, 5);

                if (ramNum == 3)
                {
                    warning.text = "泥棒ネズミが現れました！\n 早く捕まえてください！\n (今まで集めた毛を盗んでいます)";
                    EftSoundMgr.warningOn = true;
                    _warningPop.SetActive(true);
                    MouseAi.MouseEvtStart = true;
                    _mouse.SetActive(true);
                    ramNum = 0;
                    // Marks the warning as up and keeps a fever from starting while it shows.
                    mouseWarningOn = true;
                    SoundMgr.mouseBgmOn = true;
                }

                MouseTimer = 0;
            }
        }
        // Another script sets warningChk to dismiss the warning and return to normal music.
        if (warningChk == true)
        {
            warning.text = " ";
            _warningPop.SetActive(false);
            warningChk = false;
            mouseWarningOn = false;
            SoundMgr.norBgmOn = true;
        }

        // The mouse was caught. MouseEvt pauses the mouse timer and blocks popups until
        // mouseGetPopClose arrives, and the Vungle reward popup is asked to open.
        if (mouseGetPopOpen == true)
        {
            MouseEvt = true;
            _mouseGetPop.SetActive(true);
            warning.text = " ";
            _warningPop.SetActive(false);
            SoundMgr.norBgmOn = true;
            mouseGetPopOpen = false;

            VungleRewardPopController.MouseGetVungleOn = true;
        }

        if (mouseGetPopClose == true)
        {
            _mouseGetPop.SetActive(false);
            mouseGetPopClose = false;
            MouseEvt = false;
            mouseWarningOn = false;
        }


        // Every 10 s outside a fever, Range(0, 100) returns one of 0..99. The values 7, 77 and 18
        // each start one fever variant (CatObjMgr fever1, 2 or 3), a 3 in 100 chance per roll, and
        // none of them while the mouse warning is up.
        if (FeverIng == false)
        {
            FeverTimer += Time.deltaTime;

            if (FeverTimer > 10f)
            {
                int ramNum = UnityEngine.Random.Range(0, 100);

                if (ramNum == 7 && mouseWarningOn == false)
                {
                    FeverManager.feverStart = true;
                    FeverMgr2.fever2Start = true;

                    CatObjMgr.fever1Chk = true;
                    CatObjMgr.catDanceEnd = false;
                    CatObjMgr.firstTouchChk = false;

                    FeverGuageObj.SetActive(true);
                    feverTimeStart = true;
                    ramNum = 0;
                    SoundMgr.fevBgmOn = true;

                }
                else if (ramNum == 77 && mouseWarningOn == false)
                {
                    FeverManager.feverStart = true;
                    FeverMgr2.fever2Start = true;

                    CatObjMgr.fever2Chk = true;
                    CatObjMgr.catDanceEnd = false;
                    CatObjMgr.firstTouchChk = false;

                    FeverGuageObj.SetActive(true);
                    feverTimeStart = true;
                    ramNum = 0;
                    SoundMgr.fevBgmOn = true;

                }
                else if (ramNum == 18 && mouseWarningOn == false)
                {
                    FeverManager.feverStart = true;
                    FeverMgr2.fever2Start = true;

                    CatObjMgr.fever3Chk = true;
                    CatObjMgr.catDanceEnd = false;
                    CatObjMgr.firstTouchChk = false;

                    FeverGuageObj.SetActive(true);
                    feverTimeStart = true;
                    ramNum = 0;
                    SoundMgr.fevBgmOn = true;
                }

                FeverTimer = 0;
            }
        }

        // During a fever the gauge drains 0.2 per second. From 1, it goes below 0 after about 5 s;
        // then the gauge refills, the cats stop dancing, HairMakeTimer returns to 1 and normal
        // music resumes.
        if (feverTimeStart == true)
        {
            FeverIng = true;
            FeverTimer2 -= Time.deltaTime * 0.2f;
            FGSlider.value = FeverTimer2;
            HairMakeTimer = 100f;


            if (FeverTimer2 < 0)
            {
                FeverTimer2 = 1f;
                feverTimeStart = false;
                CatObjMgr.catDanceEnd = true;
                FeverGuageObj.SetActive(false);
                FeverIng = false;
                HairMakeTimer = 1f;
                FeverMgr2.fever2End = true;
                SoundMgr.fevBgmOn = false;
                SoundMgr.norBgmOn = true;

            }
        }


        // Cancelling only hides the make popups and clears the popup lock; menuChk keeps its
        // value.
        if (makeCancle == true)
        {
            makeCancle = false;
            mainPopUpOpneChk = false;
            _makePop_Normal.SetActive(false);
            _makePop_Spcial.SetActive(false);
            MenuBtnInit();
        }
        // With exchangeCount at 0, 1 and 2, each press exchanges and counts up. The press that
        // finds it at 3 shows the loaded interstitial and resets it to 0 without exchanging. If no
        // interstitial is loaded, it exchanges and drops the count to 2, so the next press
        // exchanges again and the one after that retries the ad.
        if (makeNorBtn == true)
        {
            makeNorBtn = false;

            if (exchangeCount == 3) {
                if (mInterstitialAd.IsLoaded()) {
                    mInterstitialAd.Show();
                    exchangeCount = 0;
                } else {
                    exchangeCount = 2;
                    _succespop.SetActive(true);
                    EftSoundMgr.coinEftOn = true;
                    TranceHairToMoney();
                    Invoke("SuccesPopClose", 1);
                    DataManager.saveData = true;
                }
            } else {
                exchangeCount++;
                _succespop.SetActive(true);
                EftSoundMgr.coinEftOn = true;
                TranceHairToMoney();
                Invoke("SuccesPopClose", 1);
                DataManager.saveData = true;
            }

        }
        // Only shows the rewarded interstitial. The bonus is paid later through RewardListener and
        // unityAdComplate.
        if (makeSpBtn == true)
        {
            makeSpBtn = false;
            ShowRewardedAd();
            
        }
        // Raised by RewardListener when the rewarded interstitial completes. It pays totalGram
        // plus adsRewardGram.
        if (unityAdComplate == true)
        {
            _succespop.SetActive(true);
            EftSoundMgr.coinEftOn = true;
            TranceHairToMoneySP();
            Invoke("SuccesPopClose", 1);
            unityAdComplate = false;
            DataManager.saveData = true;
        }


        // Runs once per Start. The 0.7 s delay lets the first frames run before StartPop restores
        // the room state.
        if (firstChk == true)
        {
            Invoke("StartPop", 0.7f);
            firstChk = false;
        }
        if (firstPopChk == true)
        {
            firstPopChk = false;
            _startpop.SetActive(false);
        }

        // "G7" prints up to seven significant digits of the grams. The money format adds thousands
        // separators, so 1234567 shows as 1,234,567.
        _gram.text = hairGetGram.ToString("G7");
        _money.text = string.Format("{0:#,0}", money);
        _hair.text = "+ " + hairGetCount.ToString() + " g";

        // A use flag comes either from the item UI, with ShopController.selectedIndex pointing
        // into m_IItems, or from StartPop resuming a saved timer. The clean, food and toy cases
        // sit in one else-if chain, so at most one use request is handled per frame.
        if (cleanUse == true && cleanIng == false)
        {
            // A timer of 0 means a fresh use: the selected item is read and its timer starts full
            // at 1. Otherwise the timer was restored, so the item is read from itemDB by the saved
            // cleanId and the remaining share is kept.
            if (CleanTimer == 0)
            {
                cleanId = m_IItems[ShopController.selectedIndex].m_Item.ID;
                CleanTimer = 1f;
                _cleanIconObj.SetActive(true);
                _cleanIcon.spriteName = m_IItems[ShopController.selectedIndex].m_Item.ICON;
                cleanUse = false;
                CleanTime = m_IItems[ShopController.selectedIndex].m_Item.VALUE;
                CleanUseIndex = m_IItems[ShopController.selectedIndex].m_Item.HAIR_GRAM;
                CatObjMgr.catCleanChk = true;
                cleanIng = true;
                // Clean items with IDs 7 through 10 switch CleanAuto on; any other clean item
                // switches it off.
                if (m_IItems[ShopController.selectedIndex].m_Item.ID == 7 || m_IItems[ShopController.selectedIndex].m_Item.ID == 8 || m_IItems[ShopController.selectedIndex].m_Item.ID == 9 || m_IItems[ShopController.selectedIndex].m_Item.ID == 10)
                {
                    CleanAuto = true;
                }
                else
                {
                    CleanAuto = false;
                }
            }
            else
            {
                _cleanIconObj.SetActive(true);
                _cleanIcon.spriteName = ShopController.itemDB[cleanId].ICON;
                cleanUse = false;
                CleanTime = ShopController.itemDB[cleanId].VALUE;
                CleanUseIndex = ShopController.itemDB[cleanId].HAIR_GRAM;
                cleanIng = true;
                CatObjMgr.catCleanChk = true;
                if (ShopController.itemDB[cleanId].ID == 7 || ShopController.itemDB[cleanId].ID == 8 || ShopController.itemDB[cleanId].ID == 9 || ShopController.itemDB[cleanId].ID == 10)
                {
                    CleanAuto = true;
                }
                else
                {
                    CleanAuto = false;
                }
            }
        }
        else if (cleanUse == true && cleanIng == true)
        {
            CleanTimer = 1f;
            _cleanIconObj.SetActive(true);
            _cleanIcon.spriteName = m_IItems[ShopController.selectedIndex].m_Item.ICON;
            cleanUse = false;
            cleanId = m_IItems[ShopController.selectedIndex].m_Item.ID;
            CleanTime = m_IItems[ShopController.selectedIndex].m_Item.VALUE;
            CleanUseIndex = m_IItems[ShopController.selectedIndex].m_Item.HAIR_GRAM;
            cleanIng = true;
            if (m_IItems[ShopController.selectedIndex].m_Item.ID == 7 || m_IItems[ShopController.selectedIndex].m_Item.ID == 8 || m_IItems[ShopController.selectedIndex].m_Item.ID == 9 || m_IItems[ShopController.selectedIndex].m_Item.ID == 10)
            {
                CleanAuto = true;
            }
            else
            {
                CleanAuto = false;
            }
        }
        else if (foodUse == true && foodIng == false)
        {
            if (FoodTimer == 0)
            {
                foodId = m_IItems[ShopController.selectedIndex].m_Item.ID;
                FoodTimer = 1f;
                _foodIconObj.SetActive(true);
                _foodIcon.spriteName = m_IItems[ShopController.selectedIndex].m_Item.ICON;
                foodUse = false;
                FoodTime = m_IItems[ShopController.selectedIndex].m_Item.VALUE;
                FoodUseIndex = m_IItems[ShopController.selectedIndex].m_Item.HAIR_GRAM;
                CatObjMgr.catEatChk = true;
                foodIng = true;
            }
            else
            {
                _foodIconObj.SetActive(true);
                _foodIcon.spriteName = ShopController.itemDB[foodId].ICON;
                foodUse = false;
                FoodTime = ShopController.itemDB[foodId].VALUE;
                FoodUseIndex = ShopController.itemDB[foodId].HAIR_GRAM;
                foodIng = true;
            }
        }
        else if (foodUse == true && foodIng == true)
        {
            FoodTimer = 1f;
            _foodIconObj.SetActive(true);
            _foodIcon.spriteName = m_IItems[ShopController.selectedIndex].m_Item.ICON;
            foodUse = false;
            FoodTime = m_IItems[ShopController.selectedIndex].m_Item.VALUE;
            FoodUseIndex = m_IItems[ShopController.selectedIndex].m_Item.HAIR_GRAM;
            foodId = m_IItems[ShopController.selectedIndex].m_Item.ID;
            foodIng = true;
            CatObjMgr.catEatChk = true;
        }

        else if (toyUse == true && toyIng == false)
        {
            if (ToyTimer == 0)
            {
                ToyTimer = 1f;
                _toyIconObj.SetActive(true);
                _toyIcon.spriteName = m_IItems[ShopController.selectedIndex].m_Item.ICON;
                toyUse = false;
                ToyTime = m_IItems[ShopController.selectedIndex].m_Item.VALUE;
                ToyUseIndex = m_IItems[ShopController.selectedIndex].m_Item.HAIR_GRAM;
                CatObjMgr.catToyChk = true;
                ToyObjMgr.toyUseChk = true;
                toyId = m_IItems[ShopController.selectedIndex].m_Item.ID;
                toyIng = true;
                ToyObjMgr._selectedToyId = toyId;
            }
            else
            {
                _toyIconObj.SetActive(true);
                _toyIcon.spriteName = ShopController.itemDB[toyId].ICON;
                toyUse = false;
                ToyTime = ShopController.itemDB[toyId].VALUE;
                ToyUseIndex = ShopController.itemDB[toyId].HAIR_GRAM;
                ToyObjMgr.toyUseChk = true;
                toyIng = true;
                ToyObjMgr._selectedToyId = toyId;
            }
        }
        else if (toyUse == true && toyIng == true)
        {
            ToyTimer = 1f;
            toyId = m_IItems[ShopController.selectedIndex].m_Item.ID;
            _toyIconObj.SetActive(true);
            _toyIcon.spriteName = m_IItems[ShopController.selectedIndex].m_Item.ICON;
            toyUse = false;
            ToyTime = m_IItems[ShopController.selectedIndex].m_Item.VALUE;
            ToyUseIndex = m_IItems[ShopController.selectedIndex].m_Item.HAIR_GRAM;
            ToyObjMgr.toyUseChk = true;
            toyIng = true;
            ToyObjMgr._selectedToyId = toyId;
            CatObjMgr.catToyChk = true;
        }

        // Each second removes 0.015 / CleanTime from a timer that starts at 1, so it lasts
        // CleanTime / 0.015 seconds. For example, a VALUE of 1.5 drains 0.01 per second and runs
        // out after 100 s.
        if (CleanTimer > 0 && cleanIng == true)
        {
            CleanTimer -= Time.deltaTime * (0.015f / CleanTime);
            CleanSlider.value = CleanTimer;
            // When time runs out, the timer is pinned to 0 so the next clean use counts as fresh,
            // and the item's gram bonus and auto flag are cleared.
            if (CleanTimer < 0)
            {
                destroyHair_Item = 0;
                _cleanIconObj.SetActive(false);
                CleanTimer = 0;
                CleanAuto = false;
                cleanIng = false;
                CleanUseIndex = 0;
                Debug.Log("end");
            }
            // A save is requested on every frame while an item timer runs, so its remaining share
            // can be restored by StartPop.
            DataManager.saveData = true;
        }
        if (FoodTimer > 0 && foodIng == true)
        {
            FoodTimer -= Time.deltaTime * (0.015f / FoodTime);
            FoodSlider.value = FoodTimer;
            if (FoodTimer < 0)
            {
                FoodUseIndex = 0;
                _foodIconObj.SetActive(false);
                FoodTimer = 0;
                foodIng = false;
            }
            DataManager.saveData = true; 
        }
        if (ToyTimer > 0 && toyIng == true) {
            ToyTimer -= Time.deltaTime * (0.015f / ToyTime);
            ToySlider.value = ToyTimer;
            if (ToyTimer < 0) {
                ToyUseIndex = 0;
                _toyIconObj.SetActive(false);
                ToyTimer = 0;
                // When the toy runs out, ToyObjMgr is told to remove the toy.
                ToyObjMgr.toyDelete = true;
                toyIng = false;
            }
            DataManager.saveData = true;
        }

        // Closing waits until ShopController.saveing is false, so a close requested during a save
        // is retried each frame. InvenRefresh destroys the listed inventory entries before the
        // panels are hidden.
        if (shopCloseOn && !ShopController.saveing) {
            ShopController shopCtl = _shopPop.GetComponent<ShopController>();
            ShopPopController shopPopCtl = _shopPop.GetComponent<ShopPopController>();
            InvenRefresh();
            shopCtl.FoodObj.SetActive(false);
            shopCtl.CatObj.SetActive(false);
            shopCtl.BrushObj.SetActive(false);
            shopCtl.ToyObj.SetActive(false);
            shopCtl.DesireObj.SetActive(false);
            shopPopCtl.BuyPop.SetActive(false);

            _shopPop.SetActive(false);
            shopCloseOn = false;

            mainPopUpOpneChk = false;
            menuChk = 0;
            MenuBtnInit();
        }
        // Blocked while the mouse popup, another popup or a fever is up. The request is cleared
        // anyway, so a blocked open is dropped rather than delayed.
        if (shopOpenOn == true && MouseEvt == false)
        {
            if (mainPopUpOpneChk == false && FeverIng == false)
            {
                ShopController shopCtl = _shopPop.GetComponent<ShopController>();
                shopCtl.CleanObj.SetActive(true);
                _shopPop.SetActive(true);
                ShopController.shopPopChk = true;
                shopOpenOn = false;

                ShopBtnTrance();
                menuChk = 1;
                mainPopUpOpneChk = true;
            }
            shopOpenOn = false;
        }
        // Closing the info popup also rebuilds the inventory lists and lets InfoPopController tidy
        // up through PopClose.
        if (InfoPopClose == true)
        {
            ShopController shopCtl = _infoPop.GetComponent<ShopController>();
            InfoPopController infoCtl = _infoPop.GetComponent<InfoPopController>();
            InvenRefresh();
            shopCtl.i_desireObj.SetActive(false);
            infoCtl.PopClose();
            _infoPop.SetActive(false);
            InfoPopClose = false;

            mainPopUpOpneChk = false;
            menuChk = 0;
            MenuBtnInit();
        }
        // Opening the info popup asks DBMgr to reload, and asks ShopController through catListAdd
        // to fill the cat list.
        if (InfoPopOpen == true && MouseEvt == false)
        {
            if (mainPopUpOpneChk == false && FeverIng == false)
            {
                DBMgr.loadData = true;
                ShopController shopCtl = _infoPop.GetComponent<ShopController>();
                _infoPop.SetActive(true);
                shopCtl.i_catObj.SetActive(true);
                InfoPopOpen = false;

                InfoBtnTrance();
                menuChk = 2;

                ShopController.catListAdd = true;

                mainPopUpOpneChk = true;
            }
            InfoPopOpen = false;
        }
        // Closing the item popup asks DBMgr to save before the inventory entries are destroyed.
        if (itemCloseOn == true)
        {
            ShopController shopCtl = _itemPop.GetComponent<ShopController>();
            DBMgr.saveData = true;
            InvenRefresh();
            shopCtl.i_inven_cleanObj.SetActive(false);
            shopCtl.i_inven_foodObj.SetActive(false);
            shopCtl.i_inven_toyObj.SetActive(false);
            _itemPop.SetActive(false);
            itemCloseOn = false;

            mainPopUpOpneChk = false;
            menuChk = 0;
            MenuBtnInit();
        }
        // Opens on the clean tab. Like the info popup, it reloads data and refills the cat list; a
        // blocked request is dropped.
        if (itemOpenOn == true && MouseEvt == false)
        {
            if (mainPopUpOpneChk == false && FeverIng == false)
            {
                DBMgr.loadData = true;
                ShopController shopCtl = _itemPop.GetComponent<ShopController>();
                _itemPop.SetActive(true);
                shopCtl.i_inven_cleanObj.SetActive(true);
                itemOpenOn = false;

                ItemBtnTrance();
                menuChk = 6;

                ShopController.catListAdd = true;

                mainPopUpOpneChk = true;
            }
            itemOpenOn = false;
        }
        if (makeCloseOn == true)
        {
            _makePop_Normal.SetActive(false);
            _makePop_Spcial.SetActive(false);
            makeCloseOn = false;

            mainPopUpOpneChk = false;
            MenuBtnInit();
            menuChk = 0;
        }
        // The request flag is cleared only when the popup opens, so a blocked request opens it as
        // soon as the blocks lift. Range(0, 5) == 0, a 1 in 5 chance, picks the special popup that
        // offers an ad bonus.
        if (makeOpenOn == true && MouseEvt == false && mainPopUpOpneChk == false && FeverIng == false)
        {
            int ramNum = UnityEngine.Random.Range(0, 5);

            if(ramNum == 0)
            {
                // Grams plus the carBuff percentage, each part truncated to int. With 200 g and
                // carBuff 10, this gives 200 + 20 = 220, and adsRewardGram becomes 110.
                totalGram = (int)hairGetGram + (int)(hairGetGram * (carBuff * 0.01f));
                adsRewardGram = (int)(totalGram * 0.5f);
                _makePop_Normal.SetActive(false);
                _makePop_Spcial.SetActive(true);
                _bonus.text = "動画広告見てボーナス毛" + adsRewardGram.ToString() + "g";
                makeOpenOn = false;

                MakeBtnTrance();
                menuChk = 3;
                mainPopUpOpneChk = true;
            }
            else
            {
                totalGram = (int)hairGetGram + (int)(hairGetGram * (carBuff * 0.01f));
                _makePop_Normal.SetActive(true);
                _makePop_Spcial.SetActive(false);
                makeOpenOn = false;

                MakeBtnTrance();
                menuChk = 3;
                mainPopUpOpneChk = true;
            } 

        }
        if (helpCloseOn == true)
        {
            _helpPop.SetActive(false);
            helpCloseOn = false;

            mainPopUpOpneChk = false;
            MenuBtnInit();
            menuChk = 0;
        }
        // Help does not check mainPopUpOpneChk, so it can open from inside the option popup; it
        // hides the option popup first.
        if (helpOpenOn == true && MouseEvt == false)
        {
            _optionPop.SetActive(false);
            _helpPop.SetActive(true);
            helpOpenOn = false;

            HelpBtnTrance();
            menuChk = 4;
            mainPopUpOpneChk = true;
        }
        if (optionCloseOn == true)
        {
            _optionPop.SetActive(false);
            optionCloseOn = false;

            mainPopUpOpneChk = false;
            MenuBtnInit();
            menuChk = 0;
        }
        // The option popup reuses HelpBtnTrance, which leaves every menu sprite unselected.
        if (optionOpenOn == true && MouseEvt == false && mainPopUpOpneChk == false && FeverIng == false)
        {
            _optionPop.SetActive(true);
            optionOpenOn = false;

            HelpBtnTrance();
            menuChk = 5;
            mainPopUpOpneChk = true;
        }

        // unityAdsTime is truncated to whole seconds for the label. For example, 125.4 s becomes
        // 125, shown as "02 : 05". Once the time falls below 0, the ad can be watched again.
        if (unityAdsChk == true)
        {

            unityAdsTime -= Time.deltaTime;
            int time = (int)unityAdsTime;
            int seconds = time % 60;
            int minutes = (time / 60) % 60;
            timeText.text = string.Format("{0:D2} : {1:D2}", minutes, seconds);

            if (unityAdsTime < 0)
            {
                unityAdsChk = false;
                unityAdsCanViewChk = true;
                timeText.text = "動画見て\nお金ゲット";
            }
        }
        // When no cooldown is running, the timed ad is allowed on every frame.
        if(unityAdsChk == false)
        {
            unityAdsCanViewChk = true;
        }
    }

    /// <summary>
    /// Only starts the AppLovin rewarded interstitial. The bonus is paid when RewardListener fires;
    /// the make popup still closes 1 s later. If no ad is ready, a notice shows for 2 s.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            mainPopUpOpneChk = false;
            Invoke("SuccesPopClose", 1);
            timeAdsChk = false;
        }
        else
        {
            _noAdsPop.SetActive(true);
            Invoke("NoAdsPopClose", 2f);
        }
    }

    /// <summary>
    /// While the cooldown runs, the call does nothing. Otherwise it shows the Unity Ads
    /// "rewardedVideo" placement, records the time in Unix seconds, starts the 180 s cooldown and
    /// saves, and HandleShowResult pays when the ad finishes.
    /// </summary>
    public void ShowRewardedAd_Time()
    {
        if (unityAdsCanViewChk == false)
        {

        }
        else
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions
                {
                    resultCallback = HandleShowResult
                };
                Advertisement.Show("rewardedVideo", options);

                lastPlayTimeSecond = (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                unityAdsTime = 180;
                DataManager.saveData = true;
                unityAdsChk = true;

                unityAdsCanViewChk = false;
                mainPopUpOpneChk = false;

                timeAdsChk = true;
                Invoke("SuccesPopClose", 1);
            }
            else
            {
                _noAdsPop.SetActive(true);
                Invoke("NoAdsPopClose", 2f);
            }
        }
    }

    /// <summary>
    /// Only a finished ad pays. timeAdsChk picks the 1000-money timed reward or the bonus exchange.
    /// A skipped or failed ad pays nothing, and the cooldown it started keeps running.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (timeAdsChk == true)
                {
                    VideoAdsReward();
                }
                else
                {
                    TranceHairToMoneySP();
                    Invoke("SuccesPopClose", 1);
                }

                Debug.Log("The ad was successfully shown.");
                unityAdComplate = false;
                DataManager.saveData = true;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Each ...BtnTrance method gives the selected sprite name to one menu button and the
    /// unselected name to the rest. The help button uses the same sprite in every state.
    /// </summary>
    void ShopBtnTrance()
    {
        _shopBtn.spriteName = "shop_01";
        _infoBtn.spriteName = "info_00";
        _makeBtn.spriteName = "make_00";
        _helpBtn.spriteName = "help";
        _itemBtn.spriteName = "item_00";
    }
    void InfoBtnTrance()
    {
        _shopBtn.spriteName = "shop_00";
        _infoBtn.spriteName = "info_01";
        _makeBtn.spriteName = "make_00";
        _helpBtn.spriteName = "help";
        _itemBtn.spriteName = "item_00";
    }
    void MakeBtnTrance()
    {
        _shopBtn.spriteName = "shop_00";
        _infoBtn.spriteName = "info_00";
        _makeBtn.spriteName = "make_01";
        _helpBtn.spriteName = "help";
        _itemBtn.spriteName = "item_00";
    }
    void HelpBtnTrance()
    {
        _shopBtn.spriteName = "shop_00";
        _infoBtn.spriteName = "info_00";
        _makeBtn.spriteName = "make_00";
        _helpBtn.spriteName = "help";
        _itemBtn.spriteName = "item_00";
    }
    void ItemBtnTrance()
    {
        _shopBtn.spriteName = "shop_00";
        _infoBtn.spriteName = "info_00";
        _makeBtn.spriteName = "make_00";
        _helpBtn.spriteName = "help";
        _itemBtn.spriteName = "item_01";
    }
    /// <summary>
    /// Sets every menu button to its unselected sprite; it is called whenever a popup closes.
    /// </summary>
    void MenuBtnInit()
    {
        _shopBtn.spriteName = "shop_00";
        _infoBtn.spriteName = "info_00";
        _makeBtn.spriteName = "make_00";
        _helpBtn.spriteName = "help";
        _itemBtn.spriteName = "item_00";
    }

    /// <summary>
    /// Fades the hair text in with its TweenAlpha, then HairTextDelete hides it 0.3 s later and
    /// rewinds the tween for the next use.
    /// </summary>
    void HairTextUse()
    {
        _CatHairTextObj.SetActive(true);
        _CatHairTextObj.GetComponent<TweenAlpha>().enabled = true;
        _CatHairTextObj.GetComponent<TweenAlpha>().PlayForward();
        Invoke("HairTextDelete", 0.3f);
    }
    void HairTextDelete()
    {
        _CatHairTextObj.SetActive(false);
        _CatHairTextObj.GetComponent<TweenAlpha>().ResetToBeginning();
    }
    /// <summary>
    /// Runs through Invoke about 1 s after an exchange or ad. It hides the success popup and both
    /// make popups and releases the popup lock.
    /// </summary>
    void SuccesPopClose()
    {
        _succespop.SetActive(false);
        _makePop_Normal.SetActive(false);
        _makePop_Spcial.SetActive(false);
        MenuBtnInit();
        mainPopUpOpneChk = false;
    }
    /// <summary>
    /// Clamps hairCount to 0..houseBuff (for example, 42 with houseBuff 30 becomes 30) before
    /// copying it to hairUSe and bringing the cat into the room.
    /// </summary>
    void StartPop()
    {
        if (hairCount > houseBuff)
        {
            hairCount = (int)houseBuff;
        }
        if (hairCount < 0)
        {
            hairCount = 0;
        }
        hairUSe = hairCount;
        CatAi catAi = _catSet.GetComponent<CatAi>();
        catAi.RoomInCat();
        BGController.bgChange_Open = true;
        BGController.catTowerStartChk = true;
        hairStart = true;
        // A timer still above 0 (restored from save) raises its use flag. Update then takes the
        // resume branch, which keeps the remaining share and reads the item by its saved ID.
        if(ToyTimer > 0)
        {
            toyUse = true;
        }
        if(FoodTimer > 0)
        {
            foodUse = true;
        }
        if (CleanTimer > 0)
        {
            cleanUse = true;
        }

        lastPlayTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        lastPlayTime = lastPlayTime.AddSeconds(lastPlayTimeSecond);
        TimeSpan timeDifference = DateTime.UtcNow - lastPlayTime;
        int timeDifferenceSeconds = (int)timeDifference.TotalSeconds;
        // The saved countdown already counts the time played since the ad, so the time since the
        // ad is taken off the full 180 s cooldown; once it has run out the ad is available at once.
        if (timeDifferenceSeconds > 180)
        {
            unityAdsChk = false;
            unityAdsCanViewChk = true;
        }
        else
        {

            unityAdsChk = true;
            // For example, an ad shown 100 s ago leaves unityAdsTime at 80.
            unityAdsTime = 180 - timeDifferenceSeconds;
            unityAdsCanViewChk = false;
        }

        // CatAi.startChk is decided here, before the check below can set hairCount to 0.
        if (hairCount > 0)
        {
            CatAi.startChk = true;
        }

        // Reads keys from Count down to 1, so item IDs 1..Count are expected in itemDB; a missing
        // key throws KeyNotFoundException. Any TYPE 1 item with PHOTO "y" counts as owning a cat;
        // with none, hairCount becomes 0.
        for (int i = ShopController.itemDB.Count; i > 0; i--)
        {
            if(ShopController.itemDB[i].TYPE == 1)
            {
                if(ShopController.itemDB[i].PHOTO == "y")
                {
                    noCatChk = true;
                }
            }
        }
        if(noCatChk == false)
        {
            hairCount = 0;
        }
        Debug.Log(hairCount);
    }
    /// <summary>
    /// Pays the totalGram computed when the make popup opened; gathered grams drop to 0.
    /// </summary>
    void TranceHairToMoney()
    {
        money += totalGram;
        hairGetGram = 0;
        Debug.Log(totalGram);
    }
    /// <summary>
    /// Adds the ad bonus to totalGram before paying, so 220 g with a 110 g bonus adds 330 to money.
    /// It is reached through unityAdComplate, t2 and HandleShowResult.
    /// </summary>
    void TranceHairToMoneySP()
    {
        totalGram += adsRewardGram;
        money += totalGram;
        Debug.Log(totalGram);
        hairGetGram = 0;
        Invoke("SuccesPopClose", 1);

    }
    /// <summary>
    /// A flat 1000 money for the timed video, saved at once, with a popup shown for 1.5 s.
    /// </summary>
    void VideoAdsReward()
    {
        _timeRewardPop.SetActive(true);
        money += 1000;
        DataManager.saveData = true;
        Invoke("TimeRewardPopClose", 1.5f);
    }
    void TimeRewardPopClose()
    {
        _timeRewardPop.SetActive(false);
    }

    /// <summary>
    /// Show and hide the fever gauge. FeverEnd also clears FeverIng, which lets the fever roll and
    /// popups run again.
    /// </summary>
    void FeverStart()
    {
        FeverGuageObj.SetActive(true);
    }
    void FeverEnd()
    {
        FeverGuageObj.SetActive(false);
        FeverIng = false;
    }
    /// <summary>
    /// Walks each list backwards and destroys the object of every entry that is not null; Unity's
    /// overloaded == also treats destroyed objects as null. All seven lists are then cleared, and
    /// the clean grid and scroll view are reset.
    /// </summary>
    void InvenRefresh()
    {

        for (int i = m_IItems.Count - 1; i > -1; i--)
        {
            if (m_IItems[i] != null)
            {
                if (m_IItems[i].gameObject != null)
                {
                    Destroy(m_IItems[i].gameObject);
                }
            }
        }

        for (int i = m_InvenCleanItem.Count - 1; i > -1; i--)
        {
            if (m_InvenCleanItem[i] != null)
            {
                if (m_InvenCleanItem[i].gameObject != null)
                {
                    Destroy(m_InvenCleanItem[i].gameObject);
                }

            }
        }
        for (int i = m_InvenBrushItem.Count - 1; i > -1; i--)
        {
            if (m_InvenBrushItem[i] != null)
            {
                if (m_InvenBrushItem[i].gameObject != null)
                {
                    Destroy(m_InvenBrushItem[i].gameObject);
                }
            }
        }
        for (int i = m_InvenFoodItem.Count - 1; i > -1; i--)
        {
            if (m_InvenFoodItem[i] != null)
            {
                if (m_InvenFoodItem[i].gameObject != null)
                {
                    Destroy(m_InvenFoodItem[i].gameObject);
                }
            }
        }
        for (int i = m_InvenToyItem.Count - 1; i > -1; i--)
        {
            if (m_InvenToyItem[i] != null)
            {
                if (m_InvenToyItem[i].gameObject != null)
                {
                    Destroy(m_InvenToyItem[i].gameObject);
                }
            }
        }
        for (int i = m_InvenCatItem.Count - 1; i > -1; i--)
        {
            if (m_InvenCatItem[i] != null)
            {
                if (m_InvenCatItem[i].gameObject != null)
                {
                    Destroy(m_InvenCatItem[i].gameObject);
                }
            }
        }
        for (int i = m_InvenDeaireItem.Count - 1; i > -1; i--)
        {
            if (m_InvenDeaireItem[i] != null)
            {
                if (m_InvenDeaireItem[i].gameObject != null)
                {
                    Destroy(m_InvenDeaireItem[i].gameObject);
                }
            }
        }

        m_InvenCleanItem.Clear();
        m_InvenBrushItem.Clear();
        m_InvenFoodItem.Clear();
        m_InvenToyItem.Clear();
        m_InvenDeaireItem.Clear();
        m_InvenCatItem.Clear();
        m_IItems.Clear();

        shopctl.m_grid_clean.Reposition();
        shopctl.m_cleanscrollView.ResetPosition();
    }

    void QuitApp()
    {
        Application.Quit();
    }

    void LogOutPopClose()
    {
        _logoutpop.SetActive(false);
    }

    /// <summary>
    /// Builds a new request and keeps it in adRequest for AdListener to reuse.
    /// </summary>
    private void requestNewInterstitial()
    {
        adRequest = new AdRequest.Builder().Build();
        mInterstitialAd.LoadAd(adRequest);
    }

    /// <summary>
    /// Loads the next interstitial as soon as the current one closes.
    /// </summary>
    private void AdListener(object sender, EventArgs args)
    {
        mInterstitialAd.LoadAd(adRequest);
    }

    /// <summary>
    /// The rewarded interstitial was watched to the end: the bonus exchange pays on the next check.
    /// </summary>
    private void RewardListener(object sender, EventArgs args)
    {
        unityAdComplate = true;
    }

    void NoAdsPopClose()
    {
        _noAdsPop.SetActive(false);
    }

    /// <summary>
    /// Opens the achievements UI or the leaderboard UI only for an authenticated local user;
    /// otherwise the call does nothing.
    /// </summary>
    public void ShowAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    public void ShowLeaderboards()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }
    /// <summary>
    /// Counts calls only until the pre-reward has been granted; Update checks the count every
    /// frame.
    /// </summary>
    public void PreReward()
    {
            
        if (!preRewardOK)
        {
            Debug.Log("ff");
            preRewardChk++;
        }
    }

}
