// The host's part: builds scenes 0 (Logo), 1 (Plorog) and 2 (Main) in code, as the scene files
// would, and registers them with the engine stand-in under their build indexes. Objects are named
// after the field that points at them; buttons after the handler they call.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The indexes matter because AutoFadeAlternative loads buildIndex + 1, so Logo leads to Plorog
    /// and Plorog leads to Main.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, Logo);
        Engine.RegisterScene(1, Plorog);
        Engine.RegisterScene(2, MainRoom);
    }

    static void Logo()
    {
        GameObject data = Root("DataManager");
        data.AddComponent<DataManager>();
        data.AddComponent<DBMgr>();
        GameObject parse = Root("ItemParse");
        parse.AddComponent<ItemParse>();
        GameObject logo = Root("Logo");
        logo.AddComponent<AutoTrancScene>();
        logo.AddComponent<AutoFadeAlternative>();
        // Roots are built inactive and switched on only here, after every component and field is
        // in place.
        data.SetActive(true);
        parse.SetActive(true);
        logo.SetActive(true);
    }

    static void Plorog()
    {
        GameObject title = Root("Plorog");
        PlorogScene plorog = title.AddComponent<PlorogScene>();
        title.AddComponent<AutoFadeAlternative>();
        // TitleBtn is a child of the Plorog root, and its click calls TranceScene on the
        // PlorogScene added just above.
        Btn("TitleBtn", title.transform, plorog.TranceScene);
        title.SetActive(true);
    }

    static void MainRoom()
    {
        GameObject loadingBg = Root("LoadingBg");
        loadingBg.AddComponent<LoadingText>();
        LoadingMgr loading = Root("LoadingMgr").AddComponent<LoadingMgr>();
        // LoadingMgr's two fields are set by hand because Fill is not used for it.
        loading.loadingBg = loadingBg;
        loading.loadingText = Add<UILabel>("LoadingText", loadingBg.transform);

        GameObject main = Root("Main");
        Transform m = main.transform;
        // The Prefabs holder stays inactive, so the Hair and ItemTile templates under it are never
        // active themselves. Only their Instantiate copies under other parents are active, and
        // only those can be found by name.
        Transform prefabs = Obj("Prefabs", m, false).transform;

        // 방: 배경, 고양이, 털, 장난감, 쥐, 피버
        BGController bg = Add<BGController>("Room", m);
        // Fill creates bgSprite and towerSprite as child objects named after the fields. The tower
        // then starts hidden.
        Fill(bg, bg.transform);
        bg.towerSprite.gameObject.SetActive(false);
        // One pool Transform serves as both CatAi.hairPool and GM._ObjectPool, so shed hairs land
        // where GM looks for them.
        Transform pool = Obj("_ObjectPool", bg.transform).transform;

        Hair hairPrefab = Add<Hair>("Hair", prefabs);
        hairPrefab.gameObject.tag = "Hair";
        hairPrefab.gameObject.AddComponent<Collider>();
        hairPrefab._hairSpr = hairPrefab.gameObject.AddComponent<UISprite>();
        hairPrefab.hairObj = hairPrefab.gameObject;

        CatAi catAi = Add<CatAi>("_catSet", bg.transform);
        catAi.catSprite = Add<UISprite>("Cat", catAi.transform);
        GameObject cat = catAi.catSprite.gameObject;
        // The cat sprite object carries the Animator that CatObjMgr drives through GetComponent,
        // so both must stay on the same object.
        cat.AddComponent<Animator>();
        cat.AddComponent<CatObjMgr>();
        cat.AddComponent<AudioSource>();
        // CiSound's unset clip fields become blank AudioClips named after each field.
        Fill(cat.AddComponent<CiSound>(), cat.transform);
        catAi.hairPrefab = hairPrefab.gameObject;
        catAi.hairPool = pool;

        ToyObjMgr toy = Add<ToyObjMgr>("Toy", bg.transform);
        Fill(toy, toy.transform);
        toy.toySprite.gameObject.SetActive(false);

        MouseAi mouse = Add<MouseAi>("Mouse", bg.transform);
        mouse.gameObject.tag = "Mouse";
        mouse.gameObject.AddComponent<Rigidbody>();
        mouse.gameObject.AddComponent<Collider>();
        mouse.gameObject.AddComponent<Animator>();
        // Both _mouse and mouseBody point at the mouse's own object, which starts inactive.
        mouse._mouse = mouse.mouseBody = mouse.gameObject;
        mouse.gameObject.SetActive(false);

        GameObject fever = Obj("Fever", bg.transform);
        // The two fever scripts share the Fever object. Each gets its own effect object, feverEft
        // and feverEft2, and both start hidden because shown defaults to false.
        Fill(fever.AddComponent<FeverManager>(), fever.transform);
        Fill(fever.AddComponent<FeverMgr2>(), fever.transform);

        HairAniMgr hairAni = Add<HairAniMgr>("HairAni", m);
        // The hair text holder starts hidden, while the h_Text label under it is active.
        hairAni.hairtext = Obj("hairtext", hairAni.transform, false);
        hairAni.h_Text = Add<UILabel>("h_Text", hairAni.hairtext.transform);
        AniManager touch = Add<AniManager>("Touch", m);
        Fill(touch, touch.transform, true);
        EventManager events = Add<EventManager>("EventManager", m);
        events._eventPopBg = Obj("_eventPopBg", events.transform, false);
        // _eventPopBg is set first, so Fill skips it and builds the remaining fields under it as
        // shown objects, even though the popup itself starts hidden.
        Fill(events, events._eventPopBg.transform, true);
        EftSoundMgr eft = Add<EftSoundMgr>("EftSound", m);
        eft.gameObject.AddComponent<AudioSource>();
        // The three effect clips become blank placeholders, played through the AudioSource added
        // just before.
        Fill(eft, eft.transform);
        Obj("GoogleAds", m).AddComponent<GoogleAds>();

        // GM 과 메뉴
        GM gm = Add<GM>("GM", m);
        gm.gameObject.AddComponent<AudioSource>();
        Fill(gm.gameObject.AddComponent<SoundMgr>(), gm.transform);
        MainButtonMg menu = Add<MainButtonMg>("Menu", m);
        Transform mt = menu.transform;
        // Each menu button also gets a UISprite that GM keeps, so GM can swap its spriteName. The
        // starting names are set just below.
        gm._shopBtn = Btn("ShopOpenBtn", mt, menu.ShopOpenBtn).AddComponent<UISprite>();
        gm._infoBtn = Btn("InfoOpenBtn", mt, menu.InfoOpenBtn).AddComponent<UISprite>();
        gm._itemBtn = Btn("ItemOpenBtn", mt, menu.ItemOpenBtn).AddComponent<UISprite>();
        gm._makeBtn = Btn("MakeOpenBtn", mt, menu.MakeOpenBtn).AddComponent<UISprite>();
        gm._helpBtn = Btn("HelpOpenBtn", mt, menu.HelpOpenBtn).AddComponent<UISprite>();
        gm._shopBtn.spriteName = "shop_00";
        gm._infoBtn.spriteName = "info_00";
        gm._itemBtn.spriteName = "item_00";
        gm._makeBtn.spriteName = "make_00";
        gm._helpBtn.spriteName = "help";
        Btn("OptionOpenBtn", mt, menu.OptionOpenBtn);
        // The label on the reward-ad button is stored in GM as timeText.
        gm.timeText = Btn("ShowRewardedAd_Time", mt, gm.ShowRewardedAd_Time).AddComponent<UILabel>();
        Btn("ShowAchievements", mt, gm.ShowAchievements);
        Btn("ShowLeaderboards", mt, gm.ShowLeaderboards);
        Btn("PreReward", mt, gm.PreReward);

        gm._startpop = Obj("_startpop", m);
        Btn("StartPopCloseBtn", gm._startpop.transform, menu.StartPopCloseBtn);
        gm._QuitPop = Pop("_QuitPop", m);
        Btn("QuitYesBtn", gm._QuitPop.transform, menu.QuitYesBtn);
        Btn("QuitNoBtn", gm._QuitPop.transform, menu.QuitNoBtn);
        gm._optionPop = Pop("_optionPop", m);
        gm._optionPop.AddComponent<LanguageSelection>();
        Transform ot = gm._optionPop.transform;
        // The lower-case soundOnBtn and soundOffBtn objects are children of the SoundOnBtn and
        // SoundOffBtn buttons. Find compares names exactly, so "tap SoundOnBtn" reaches the
        // button.
        gm.soundOnBtn = Obj("soundOnBtn", Btn("SoundOnBtn", ot, menu.SoundOnBtn).transform);
        gm.soundOffBtn = Obj("soundOffBtn", Btn("SoundOffBtn", ot, menu.SoundOffBtn).transform);
        // This second HelpOpenBtn calls the same handler as the one in the menu, so it does not
        // matter which one Find returns.
        Btn("HelpOpenBtn", ot, menu.HelpOpenBtn);
        Btn("OptionCloseBtn", ot, menu.OptionCloseBtn);
        gm._helpPop = Pop("_helpPop", m);
        Btn("HelpCloseBtn", gm._helpPop.transform, menu.HelpCloseBtn);
        gm._makePop_Normal = Pop("_makePop_Normal", m);
        Btn("MakeNorBtn", gm._makePop_Normal.transform, menu.MakeNorBtn);
        Btn("MakeCloseBtn", gm._makePop_Normal.transform, menu.MakeCloseBtn);
        gm._makePop_Spcial = Pop("_makePop_Spcial", m);
        gm._bonus = Add<UILabel>("_bonus", gm._makePop_Spcial.transform);
        Btn("MakeNorBtn", gm._makePop_Spcial.transform, menu.MakeNorBtn);
        Btn("MakeSpBtn", gm._makePop_Spcial.transform, menu.MakeSpBtn);
        Btn("MakeCancleBtn", gm._makePop_Spcial.transform, menu.MakeCancleBtn);
        gm._mouseGetPop = Pop("_mouseGetPop", m);
        VungleRewardPopController reward = gm._mouseGetPop.AddComponent<VungleRewardPopController>();
        reward.rewardPop = Obj("rewardPop", gm._mouseGetPop.transform, false);
        Btn("MouseGetPopCloseBtn", gm._mouseGetPop.transform, menu.MouseGetPopCloseBtn);
        gm._warningPop = Pop("_warningPop", m);
        gm.warning = Add<UILabel>("warning", gm._warningPop.transform);
        gm.FeverGuageObj = Pop("FeverGuageObj", m);
        gm.FGSlider = Add<UISlider>("FGSlider", gm.FeverGuageObj.transform);
        gm._cleanIconObj = Pop("_cleanIconObj", m);
        // Naming the fields limits Fill to them, so this icon holder gets only its icon and
        // slider. Without the names, every unset GM field would be created here.
        Fill(gm, gm._cleanIconObj.transform, false, "_cleanIcon", "CleanSlider");
        gm._foodIconObj = Pop("_foodIconObj", m);
        Fill(gm, gm._foodIconObj.transform, false, "_foodIcon", "FoodSlider");
        gm._toyIconObj = Pop("_toyIconObj", m);
        Fill(gm, gm._toyIconObj.transform, false, "_toyIcon", "ToySlider");
        gm._CatHairTextObj = Pop("_CatHairTextObj", m);
        gm._CatHairTextObj.AddComponent<TweenAlpha>();
        // These are set before the final Fill(gm, gm.transform), which therefore leaves them
        // alone.
        gm._catSet = catAi.gameObject;
        gm._mouse = mouse.gameObject;
        gm._ObjectPool = pool;

        // 상점 팝업
        // 타일 프리팹
        ItemScript tile = Add<ItemScript>("ItemTile", prefabs);
        // The tile prefab's fields are built shown, and then brushCur is hidden.
        Fill(tile, tile.transform, true);
        tile.brushCur.gameObject.SetActive(false);

        GameObject shopPop = Pop("_shopPop", m);
        ShopController shop = Shop(shopPop, tile.gameObject);
        GameObject buyPop = Obj("BuyPop", shopPop.transform, false);
        // ShopController.SelectItem reaches BuyPop through GetComponent<ShopPopController>(), so
        // both components must sit on _shopPop.
        shopPop.AddComponent<ShopPopController>().BuyPop = buyPop;
        ShopButtonMg shopBtns = shopPop.AddComponent<ShopButtonMg>();
        Btn("BuyYes", buyPop.transform, shopBtns.BuyYes);
        Btn("CleanBuyOpen", shopPop.transform, shopBtns.CleanBuyOpen);
        Btn("BrushBuyOpen", shopPop.transform, shopBtns.BrushBuyOpen);
        Btn("ToyBuyOpen", shopPop.transform, shopBtns.ToyBuyOpen);
        Btn("FoodBuyOpen", shopPop.transform, shopBtns.FoodBuyOpen);
        Btn("CatBuyOpen", shopPop.transform, shopBtns.CatBuyOpen);
        Btn("DesireBuyOpen", shopPop.transform, shopBtns.DesireBuyOpen);
        Btn("ShopCloseBtn", shopPop.transform, menu.ShopCloseBtn);
        gm._shopPop = shopPop;
        gm.shopctl = shop;

        // 인포 / 아이템 팝업 (한 오브젝트)
        GameObject infoPop = Pop("_infoPop", m);
        Transform it = infoPop.transform;
        // The info popup has its own ShopController. The cat and desire pages that Fill creates
        // inside Shop are handed to InfoPopController just below.
        ShopController infoShop = Shop(infoPop, tile.gameObject);
        InfoPopController info = infoPop.AddComponent<InfoPopController>();
        ItemPopController item = infoPop.AddComponent<ItemPopController>();
        InfoButtonMg infoBtns = infoPop.AddComponent<InfoButtonMg>();
        info.Info_Cat_Pop = infoShop.i_catObj;
        info.Info_Desire_Pop = infoShop.i_desireObj;
        Btn("CatSelectBtn", it, infoBtns.CatSelectBtn);
        Btn("DesireSelectBtn", it, infoBtns.DesireSelectBtn);
        Btn("InfoCloseBtn", it, menu.InfoCloseBtn);
        Btn("ItemSlotCleanBtn", it, infoBtns.ItemSlotCleanBtn);
        Btn("ItemSlotToyBtn", it, infoBtns.ItemSlotToyBtn);
        Btn("ItemSlotFoodBtn", it, infoBtns.ItemSlotFoodBtn);
        Btn("ItemCloseBtn", it, menu.ItemCloseBtn);
        info.CatUsePop = Obj("CatUsePop", it, false);
        Fill(info, info.CatUsePop.transform, false, "catImg", "UseBtn", "InvenBtn");
        Btn("CatPopCloseBtn", info.CatUsePop.transform, infoBtns.CatPopCloseBtn);
        info.DesireInfoPop = Obj("DesireInfoPop", it, false);
        Transform dt = info.DesireInfoPop.transform;
        info.desireImg = Add<UISprite>("desireImg", dt);
        info.IsaBtn = Btn("IsaBtn", dt, infoBtns.DesireYisaBtn);
        // IsaBtn and TowerOnBtn both call DesireYisaBtn.
        info.TowerOnBtn = Btn("TowerOnBtn", dt, infoBtns.DesireYisaBtn);
        info.TowerOffBtn = Btn("TowerOffBtn", dt, infoBtns.TowerDeleteBtn);
        info.PhotoBtn = Btn("PhotoBtn", dt, infoBtns.DesirePhotoBtn);
        Btn("DesirePopCloseBtn", dt, infoBtns.DesirePopCloseBtn);
        info.DesirePhoto = Obj("DesirePhoto", it, false);
        Fill(info, info.DesirePhoto.transform, false, "Photo", "tagText");
        // This runs after the hand-set and named fields, so only InfoPopController fields still
        // null are created directly under the popup.
        Fill(info, it);
        item._itemInfoPop = Obj("_itemInfoPop", it, false);
        item._itemExam_Normal = Obj("_itemExam_Normal", item._itemInfoPop.transform);
        Btn("InvenSelectYesBtn", item._itemExam_Normal.transform, infoBtns.InvenSelectYesBtn);
        Btn("InvenSelectNoBtn", item._itemExam_Normal.transform, infoBtns.InvenSelectNoBtn);
        item._itemExam_Brush = Obj("_itemExam_Brush", item._itemInfoPop.transform);
        Btn("BrushCloseBtn", item._itemExam_Brush.transform, infoBtns.BrushCloseBtn);
        gm._infoPop = infoPop;
        // GM gets the same object as both its info popup and its item popup.
        gm._itemPop = infoPop;

        // Every GM field still null gets a hidden child of GM, while all fields set above are
        // kept.
        Fill(gm, gm.transform);
        loadingBg.SetActive(true);
        loading.gameObject.SetActive(true);
        // Main is switched on last, after the loading objects.
        main.SetActive(true);
    }

    /// <summary>
    /// itemPrefab, the grid and the scroll view are set before Fill, which then builds only the
    /// page objects, all hidden.
    /// </summary>
    static ShopController Shop(GameObject pop, GameObject tilePrefab)
    {
        ShopController shop = pop.AddComponent<ShopController>();
        shop.itemPrefab = tilePrefab;
        shop.m_grid_clean = Add<UIGrid>("m_grid_clean", pop.transform);
        shop.m_cleanscrollView = Add<UIScrollView>("m_cleanscrollView", pop.transform);
        Fill(shop, pop.transform);
        return shop;
    }

    /// <summary>
    /// A root has no parent and starts inactive until its builder switches it on.
    /// </summary>
    static GameObject Root(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static GameObject Pop(string name, Transform parent) { return Obj(name, parent, false); }

    static T Add<T>(string name, Transform parent) where T : Component { return Obj(name, parent).AddComponent<T>(); }

    /// <summary>
    /// The host's tap sends OnClick to this object, and the UIButton's onClick list then calls the
    /// handler.
    /// </summary>
    static GameObject Btn(string name, Transform parent, EventDelegate.Callback call)
    {
        UIButton button = Add<UIButton>(name, parent);
        EventDelegate.Add(button.onClick, call);
        return button.gameObject;
    }

    /// <summary>
    /// Joins each unset field (or only the named ones) to a new child of parent named after the
    /// field: GameObjects start hidden unless shown is true; clips are blank placeholders.
    /// </summary>
    static void Fill(MonoBehaviour script, Transform parent, bool shown = false, params string[] only)
    {
        // Only public instance fields are considered, so private and static fields are never
        // filled.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Fields that are already set are kept. With names given, every other field is
            // skipped.
            if (f.GetValue(script) != null || (only.Length > 0 && System.Array.IndexOf(only, f.Name) < 0))
                continue;
            if (f.FieldType == typeof(GameObject))
                f.SetValue(script, Obj(f.Name, parent, shown));
            else if (f.FieldType == typeof(Transform))
                f.SetValue(script, Obj(f.Name, parent).transform);
            else if (f.FieldType == typeof(AudioClip))
                f.SetValue(script, new AudioClip(f.Name));
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(ShopController))
                f.SetValue(script, Obj(f.Name, parent).AddComponent(f.FieldType));
        }
    }
}
