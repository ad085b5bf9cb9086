/*
 * Menu-side tests: main menu, character and colour selection, and level selection. Most build a
 * scene with Host.Open or Host.Load, or wire one component by hand with Scenes.Add and plain
 * GameObjects before a frame runs, then press buttons or call handlers and check saved prefs,
 * active objects, loaded scene names and logged calls. Scene changes are checked after a short
 * Scenes.Run or one Time.RunFrame, and loading bars are read through references taken before the
 * old scene goes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Main_menu_resets_time_and_Play_opens_level_selection_with_the_bar()
    {
        Host.Reset();
        // Time is slowed before loading so the menu's reset to 1 is visible.
        Time.timeScale = 0.0001f;
        Host.Load("MainMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("LogScreen Main Menu", Host.Calls());
        // The bar is found before Play because the main menu's objects go when LevelSelection
        // loads; its value is read afterwards through this reference.
        Slider bar = Host.Find<Slider>("Bar");

        Assert.True(Scenes.Press("Play"));
        Assert.True(GameObject.Find("Loading"));
        Assert.Contains("Chartboost showInterstitial", Host.Calls());
        Scenes.Run(0.1f);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.True(bar.value > 0.9f);
    }

    [Fact]
    public void Menu_links_sensitivity_and_info_button()
    {
        Host.Open("MainMenu");
        MenuManager menu = Host.Find<MenuManager>("MenuManager");
        // The three links open two pages and log the RU screen; setSensitivity then saves the
        // slider value under Sensitivity.
        menu.moreGames();
        menu.rateUs();
        menu.PrivacyPolicy();
        string calls = Host.Calls();
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", calls);
        Assert.Contains("LogScreen RU", calls);
        Assert.Contains("OpenURL https://docs.google.com/document/d/EXAMPLE_DOCUMENT_ID/edit", calls);
        menu.SensitivitSlider = Scenes.Add<Slider>("Sensitivity");
        menu.SensitivitSlider.value = 0.7f;
        menu.setSensitivity();
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Sensitivity"));

        MainMenuEvent events = Scenes.Add<MainMenuEvent>("MainMenuEvent");
        events.MainMenuAnimator = events.gameObject.AddComponent<Animator>();
        events.anim = events.gameObject.AddComponent<Animation>();
        events.anim.enabled = false;
        events.infoBtn = new GameObject("Info");
        // SetPlayButtonAnimation turns the Animator off and the legacy Animation on; the info
        // button closes and opens by its active state.
        events.SetPlayButtonAnimation();
        Assert.False(events.MainMenuAnimator.enabled);
        Assert.True(events.anim.enabled);
        events.CloseInfoBtn();
        Assert.False(events.infoBtn.activeSelf);
        events.ShowInfoBtn();
        Assert.True(events.infoBtn.activeSelf);
    }

    /// <summary>
    /// Resets prefs, sets the cash and wires every field by hand with prices 0, 300 and 500, then
    /// runs a frame so that on return the cash text and first character are already shown.
    /// </summary>
    static CharacterSelection Characters(int cash)
    {
        Host.Reset();
        PlayerPrefsManager.CashPref = cash;
        CharacterSelection select = Scenes.Add<CharacterSelection>("CharacterSelection");
        select.characters = new[] { new GameObject("c0"), new GameObject("c1"), new GameObject("c2") };
        select.prices = new[] { 0, 300, 500 };
        select.Cash = Scenes.Add<TextMeshProUGUI>("Cash");
        select.Price = Scenes.Add<TextMeshProUGUI>("Price");
        select.lockImg = Scenes.Add<Image>("Lock");
        select.buyBtn = Scenes.Add<Button>("Buy");
        select.PlayBtn = Scenes.Add<Button>("PlayCharacter");
        select.MoreCahBtn = Scenes.Add<Button>("MoreCash");
        select.back = new GameObject("Back");
        select.next = new GameObject("NextCharacter");
        select.PricePnl = new GameObject("PricePanel");
        Time.RunFrame(0.02f);
        return select;
    }

    [Fact]
    public void Characters_walk_buy_only_when_affordable_and_play()
    {
        CharacterSelection s = Characters(300);
        Assert.Equal("300", s.Cash.text);
        // The first character is shown, with back hidden since nothing comes before it.
        Assert.True(s.characters[0].activeSelf);
        Assert.False(s.characters[1].activeSelf || s.back.activeSelf);

        // Character 1 at 300 is locked: lock, Buy and price panel shown, Play hidden.
        s.Next();
        Assert.Equal("300", s.Price.text);
        Assert.True(s.lockImg.enabled && s.buyBtn.gameObject.activeSelf && s.PricePnl.activeSelf);
        Assert.False(s.PlayBtn.gameObject.activeSelf);
        // Character 2 costs 500 against 300 cash, so Buy stays hidden, and next hides at the last
        // character.
        s.Next();
        Assert.False(s.buyBtn.gameObject.activeSelf || s.next.activeSelf);

        s.Back();
        // Buying character 1 takes 300 - 300 = 0 cash and saves car1 as 1.
        s.Buy();
        Assert.Equal(0, PlayerPrefsManager.CashPref);
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        // Showing an owned character saves it as CharacterPref: 0 on the free first, then 1 on the
        // bought one, each with Play shown and lock and price panel hidden.
        s.Back();
        Assert.True(s.PlayBtn.gameObject.activeSelf);
        Assert.False(s.lockImg.enabled || s.back.activeSelf || s.PricePnl.activeSelf);
        Assert.Equal(0, PlayerPrefsManager.CharacterPref);
        s.Next();
        Assert.True(s.PlayBtn.gameObject.activeSelf);
        Assert.False(s.lockImg.enabled || s.buyBtn.gameObject.activeSelf || s.PricePnl.activeSelf);
        Assert.Equal(1, PlayerPrefsManager.CharacterPref);

        // Play loads LevelSelection one frame later.
        s.Play();
        Time.RunFrame(0.02f);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void More_cash_pays_200_two_seconds_later_once_and_Back_opens_the_menu()
    {
        CharacterSelection s = Characters(0);
        // MoreCash hides its button at once and pays 200 between 1.9 and 2.1 seconds later,
        // refreshing the cash text; BackLevel then opens the main menu.
        s.MoreCash();
        Assert.False(s.MoreCahBtn.gameObject.activeSelf);
        Scenes.Run(1.9f);
        Assert.Equal(0, PlayerPrefsManager.CashPref);
        Scenes.Run(0.2f);
        Assert.Equal(200, PlayerPrefsManager.CashPref);
        Assert.Equal("200", s.Cash.text);
        s.BackLevel();
        Time.RunFrame(0.02f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Colour_is_saved_and_level_selection_opens_with_the_bar()
    {
        Host.Reset();
        ColourSelection colours = Scenes.Add<ColourSelection>("Colours");
        // Loading is added inactive so SelectColour can be seen to show it.
        colours.loading = Scenes.Add<Transform>("Loading", null, false).gameObject;
        colours.sliderBar = Scenes.Add<Slider>("Bar");
        // Choosing colour 2 saves it under CurrentColour, and level selection loads within 0.1
        // seconds with the bar past 0.9 by then.
        colours.SelectColour(2);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentColour"));
        Assert.True(colours.loading.activeSelf);
        Scenes.Run(0.1f);
        Assert.True(colours.sliderBar.value > 0.9f);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void A_level_shows_an_ad_and_opens_its_environment()
    {
        Host.Open("LevelSelection");
        // Level selection starts its music and, with fresh prefs, Level2 is not interactable.
        Assert.True(Host.Find<AudioSource>("LevelSelection").isPlaying);
        Assert.False(Host.Find<Button>("Level2").interactable);
        // The Activity pref is set to 5 and the log cleared, so the press must leave ActivityPref
        // at 0 and the log holds only its own calls.
        PlayerPrefs.SetInt("Activity", 5);
        Host.Log.Clear();

        // Level1 shows a Unity video ad, logs screen 1, saves EnvPref 3 and shows Loading before
        // Env1 opens within 0.1 seconds.
        Assert.True(Scenes.Press("Level1"));
        Assert.Equal(0, PlayerPrefsManager.ActivityPref);
        string calls = Host.Calls();
        Assert.Contains("UnityAds ShowAd video", calls);
        Assert.Contains("LogScreen 1 ", calls);
        Assert.Equal(3, PlayerPrefsManager.EnvPref);
        Assert.True(GameObject.Find("Loading"));
        Scenes.Run(0.1f);
        Assert.Equal("Env1", Application.loadedLevelName);
    }

    [Fact]
    public void Unlocked_levels_include_the_last_unlocked_and_Back_opens_scene_1()
    {
        Host.Reset();
        // With activity 1 unlocked Level2 becomes interactable, so the last unlocked level counts;
        // Back then opens the main menu.
        PlayerPrefsManager.UnlockedActivityPref = 1;
        Host.Load("LevelSelection");
        Assert.True(Host.Find<Button>("Level2").interactable);
        Host.Find<LevelSelection>("LevelSelection").Back();
        Scenes.Run(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
