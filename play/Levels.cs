// The host's level setups: what each level's scene would hold, built in code. Each setup creates just the
// objects the level's scripts look up (names, paths, tags, layers), puts the game's components on them and
// fills the inspector fields the scripts read and nothing else sets.
using System;
using UnityEngine;

public static partial class Levels
{
    /// <summary>The levels in build order (index 0 is "menu").</summary>
    public static void Register()
    {
        Engine.RegisterLevel("menu", Menu);
        Engine.RegisterLevel("MissionCreate", MissionLevel);
        Engine.RegisterLevel("SurvivalMode", SurvivalLevel);
        Engine.RegisterLevel("TrainingMode", TrainingLevel);
        Engine.RegisterLevel("GameEnd", GameEnd);
        Engine.RegisterLevel("GameEndFinal", GameEndFinal);
        Engine.RegisterLevel("Fighters", Fighters);
        Engine.RegisterLevel("Ranking_Android", Ranking);
    }

    /// <summary>A new object under parent (or a root), with an AudioSource and the given components.</summary>
    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.AddComponent<AudioSource>();
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    static GameObject Page(string name, GameObject parent, params Type[] components)
    {
        GameObject page = Obj(name, parent, components);
        page.active = false;
        return page;
    }

    /// <summary>Level 0: the title pages and the menu pages under MenuManager, the store and the ad banner.</summary>
    static void Menu()
    {
        Obj("MobclixViewer", null, typeof(MobclixViewer));
        GameObject root = Obj("Menu", null);
        MenuManager menu = root.AddComponent<MenuManager>();
        menu.oSoundBGMusic = Obj("BGMusic", null, typeof(WelriNorMenuBGMusic)).GetComponent<WelriNorMenuBGMusic>();
        menu.oSoundUI = Obj("UISound", null, typeof(MoGUISound)).GetComponent<MoGUISound>();

        menu.oAccount = Page("Account", root, typeof(WelrinorAccount), typeof(MergeAccount));
        menu.oMainMenu = Page("MainMenu", root, typeof(SwipeDetector), typeof(WelriNorMain));
        menu.oGameDetail = Page("GameDetail", root);
        menu.oStore = Page("StoreBX", root, typeof(StoreGUI));
        menu.oResult = Page("Result", root, typeof(WELRINORResult));
        menu.oLoading = Page("Loading", root, typeof(WELRINORLoading));
        menu.oRanking = Page("Ranking", root);
        menu.oHelp = Page("Help", root, typeof(WelriNorHelp));
        menu.oOption = Page("Option", root, typeof(WelriNorOption));
        menu.oCredits = Page("Credits", root, typeof(WelriNorCredits));
        menu.oCongrats = Page("Congrats", root, typeof(WelriNorCongrats));
        menu.oStory = Page("Story", root);
        menu.oShop = Page("Shop", root, typeof(ShopGUI));

        WELRINORResult result = menu.oResult.GetComponent<WELRINORResult>();
        result.drawRate = 0.1f;     // a shot-down fighter revealed every 0.1 s
        result.scoreRate = 0.02f;   // scores count up in 50 steps
        result.styleOK.normal.background = Texture(WelriNorFilePath.TextureButtonOK1);
        // The shot-down fighters' art: LoadResult counts the kills with it before the page's Start loads it again.
        result.textureHaunebu = Texture(WelriNorFilePath.TextureResultHaunebu);
        result.textureBf109Boss = Texture(WelriNorFilePath.TextureResultBF109_B);
        result.textureBf109Nor = Texture(WelriNorFilePath.TextureResultBF109_N);
        result.textureFw190dBoss = Texture(WelriNorFilePath.TextureResultFW190_B);
        result.textureFw190dNor = Texture(WelriNorFilePath.TextureResultFW190_N);
        result.textureTa152Boss = Texture(WelriNorFilePath.TextureResultTA152_B);
        result.textureTa152Nor = Texture(WelriNorFilePath.TextureResultTA152_N);
        result.textureMe262eBoss = Texture(WelriNorFilePath.TextureResultME262_B);
        result.textureMe262eNor = Texture(WelriNorFilePath.TextureResultME262_N);
        result.textureBf110GNor = Texture(WelriNorFilePath.TextureResultME262_N);
        result.textureBf110GBoss = Texture(WelriNorFilePath.TextureResultME262_N);
        foreach (Transform page in root.transform) Art(page.gameObject);
        // The textures the page sets from the game's state stay unset.
        result.curMedal = result.textureCurRank = result.textureDifficulty = null;

        StoreManager store = Obj("Store", null, typeof(StoreManager)).GetComponent<StoreManager>();
        store.oStoreBX = menu.oStore;
        store.oShop = menu.oShop;
    }

    static Texture2D Texture(string path) { return (Texture2D)Resources.Load(path, typeof(Texture2D)); }

    /// <summary>Ranking_Android: the friends' ranking (Facebook.cs) with its swipe detector.</summary>
    static void Ranking()
    {
        GameObject ranking = Obj("Ranking", null, typeof(SwipeDetector), typeof(Facebook));
        Facebook facebook = ranking.GetComponent<Facebook>();
        facebook.swipeDetector = ranking.GetComponent<SwipeDetector>();
        Art(ranking);
    }
}
