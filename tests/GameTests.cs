/*
 * Plays the game scenes through Host.Act text commands (open, click, wait, drive, tap) and checks
 * scene objects, PlayerPrefs save keys and the lines the game prints to the console. The
 * constructor sends console output to a buffer, wipes the save and starts the host, so each test
 * begins as a first run with 50000 cash and progression 0. The Play, Find, Text and StartLevel
 * helpers wrap Host for the tests. Ad, store, sound and quit effects are checked only as printed
 * lines such as "interstitial 3", "sound win" or "quit".
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the scenes that host/ builds, with the actions a player would type.</summary>
public class GameTests
{
    /// <summary>
    /// Holds everything printed during one test; xUnit builds a new GameTests for each test, so
    /// each test gets a fresh buffer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Redirected before Host.Start so that lines printed during startup, such as the intro's
        // typing sound, are captured too.
        Console.SetOut(output);
        // An empty save makes Host.Start take the first-run path that seeds currentCash and
        // gameProgression.
        PlayerPrefs.DeleteAll();
        Host.Start();
    }

    /// <summary>
    /// Lines go to Host.Act in the given order, so a "wait" placed after an action lets that
    /// action's timed effects play out.
    /// </summary>
    static void Play(params string[] lines)
    {
        foreach (string line in lines) Host.Act(line);
    }

    static GameObject Find(string name) => Host.Find(name);

    /// <summary>
    /// Find returns null for an absent object, so asking for the text of a missing object throws
    /// rather than returning an empty string.
    /// </summary>
    static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;

    /// <summary>
    /// The wait of 1 lets the loading screen finish. As these tests use it, 0 opens the garage, 1
    /// the hand-off, 2 the car shops and 3 the tank.
    /// </summary>
    static void StartLevel(int level) => Play("open LevelSelect", "click LevelSelect OnLevelClick " + level, "wait 1");

    [Fact]
    public void FirstRunSetsUpTheSaveAndShowsTheIntroOnce()
    {
        Assert.Equal(50000, PlayerPrefs.GetInt("currentCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("gameProgression"));
        Assert.Equal("50000", Text("Cash"));
        Assert.True(Find("Intro").activeSelf);

        // Cash is changed before the restart to show that a second Start keeps the saved value.
        // Clicking Done first marks the intro as seen, so it stays hidden.
        PlayerPrefs.SetInt("currentCash", 70000);
        Play("click Intro BtnDone");
        Host.Start();
        Assert.Equal("70000", Text("Cash"));
        Assert.False(Find("Intro").activeSelf);
    }

    [Fact]
    public void IntroTypesEachPageAndOnlyTheFourthOffersDone()
    {
        // Half a second types the first page in full and plays a typing sound.
        Play("wait 0.5");
        Assert.Equal("Drive.", Text("IntroText"));
        Assert.Contains("sound type-", output.ToString());
        // Three Next clicks step from page 1 to page 4. Done shows only on page 4.
        for (int page = 1; page < 4; page++)
        {
            Assert.True(Find("BtnNext").activeSelf);
            Assert.False(Find("BtnDone").activeSelf);
            Play("click Intro BtnNext", "wait 0.5");
        }
        Assert.Equal("Make deals.", Text("IntroText"));
        Assert.False(Find("BtnNext").activeSelf);
        Assert.True(Find("BtnDone").activeSelf);

        Play("click Intro BtnDone");
        // gameDes 1 records that the intro was seen. The panel stays active with its Animator
        // running until DisablePanel hides it.
        Assert.Equal(1, PlayerPrefs.GetInt("gameDes"));
        Assert.True(Find("Intro").GetComponent<Animator>().enabled);
        Play("click Intro DisablePanel");
        Assert.False(Find("Intro").activeSelf);
    }

    [Fact]
    public void LevelPickerUnlocksUpToTheProgressionAndSwapsPages()
    {
        // With progression 2, levels 1 to 3 are open: level n is open when n <= progression + 1.
        // Child 1 of a button is active exactly when it is locked.
        PlayerPrefs.SetInt("gameProgression", 2);
        Play("open LevelSelect");
        for (int level = 1; level <= 4; level++)
        {
            GameObject button = Find("BtnLevel" + level);
            Assert.Equal(level <= 3, button.GetComponent<Button>().interactable);
            Assert.Equal(level > 3, button.transform.GetChild(1).gameObject.activeSelf);
        }

        // A click names a handler method and Find names a scene object, so BtnNextLevels swaps
        // Page1/BtnNextPage for Page2/BtnBackPage.
        Play("click LevelSelect BtnNextLevels");
        Assert.True(Find("Page2").activeSelf && Find("BtnBackPage").activeSelf);
        Assert.False(Find("Page1").activeSelf || Find("BtnNextPage").activeSelf);
        Play("click LevelSelect BtnPrevioiusLevel");
        Assert.True(Find("Page1").activeSelf && Find("BtnNextPage").activeSelf);
        Assert.False(Find("Page2").activeSelf || Find("BtnBackPage").activeSelf);
    }

    [Fact]
    public void LevelButtonLoadsTheGameplaySceneWithThatLevel()
    {
        // The holder is taken before the load, so Assert.Same proves that this same object
        // survives the scene change and carries the chosen level.
        GameObject holder = Find("DataHolder");
        Image bar = Find("LoadingBar").GetComponent<Image>();
        Play("open LevelSelect", "click LevelSelect OnLevelClick 1");
        Assert.True(Find("LoadingScreen").activeSelf);
        Play("wait 1");

        Assert.Equal(1f, bar.fillAmount);
        Assert.Null(Find("MainMenu"));
        Assert.Same(holder, Find("DataHolder"));
        Assert.Equal(1, holder.GetComponent<UserStatsHolder>().selectedLevelID);
        // Level 1 enables only the HandOff group. Its second car is placed at HandOffStart2, and
        // only the first car starts out drivable.
        Assert.Equal(new[] { false, true, false, false }, new[] { "Garage", "HandOff", "CarShops", "Tank" }.Select(l => Find(l).activeSelf));
        Assert.Equal(Find("HandOffStart2").transform.position, Find("Car2").transform.position);
        Assert.True(Find("Car1").GetComponent<RCC_CarControllerV3>().enabled);
        Assert.False(Find("Car2").GetComponent<RCC_CarControllerV3>().enabled);
        Assert.Equal("50000", Text("Cash"));
        Assert.Equal("Swap cars.", Text("HandOffDescriptionText"));
    }

    [Fact]
    public void HandOffMovesControlToTheSecondCarThenCompletes()
    {
        // Completing level 1 at progression 1 raises progression to 2.
        PlayerPrefs.SetInt("gameProgression", 1);
        StartLevel(1);
        // Reaching Detector1 moves driving control and the minimap's followed transform to Car2.
        Play("drive Detector1");
        Assert.False(Find("Car1").GetComponent<RCC_CarControllerV3>().enabled);
        Assert.True(Find("Car2").GetComponent<RCC_CarControllerV3>().enabled);
        Assert.Same(Find("Car2").transform, Find("MiniMap").GetComponent<MapCanvasController>().playerTransform);
        // Detector2 appears between 1.9 and 2.1 seconds after the hand-off, and Detector1 is
        // turned off.
        Play("wait 1.9");
        Assert.False(Find("Detector2").activeSelf);
        Play("wait 0.2");
        Assert.True(Find("Detector2").activeSelf);
        Assert.False(Find("Detector1").activeSelf);

        // MissionComplete shows between 0.9 and 1.1 seconds after Detector2 is reached. It freezes
        // time and prints either interstitial 3 or 4, hence the pattern.
        Play("drive Detector2", "wait 0.9");
        Assert.False(Find("MissionComplete").activeSelf);
        Play("wait 0.2");
        Assert.True(Find("MissionComplete").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("gameProgression"));
        Assert.Matches("interstitial [34]", output.ToString());
        Assert.Contains("sound win", output.ToString());
    }

    [Fact]
    public void GarageSellsAnAffordableJob()
    {
        // A replay of the first level: it unlocks nothing further.
        PlayerPrefs.SetInt("gameProgression", 2);
        // At progression 2, completing level 0 leaves progression at 2.
        StartLevel(0);
        // Checkpoint1 opens the garage gate and arms the shutter taps. Checkpoint2 raises the tap
        // prompt.
        Play("drive Checkpoint1");
        Assert.True(Find("GarageGate").GetComponent<Animator>().enabled);
        Assert.True(Find("TapDetector").activeSelf);
        Assert.Contains("sound reach", output.ToString());
        Play("drive Checkpoint2");
        Assert.Equal("Tap On the Shutter You Want To Unlock!", Text("AlertText"));
        Assert.True(Find("AlertDialog").activeSelf);

        // Shutter_1 costs 30000 (50000 to 20000), and the save and the display both show the new
        // cash.
        Play("tap Shutter_1", "wait 0.5");
        Assert.Equal(20000, PlayerPrefs.GetInt("currentCash"));
        Assert.Equal("20000", Text("Cash"));
        Assert.Equal("You Succesfully Unlock Your First Job!", Text("BoughtText"));
        Assert.True(Find("Shutter_1").GetComponent<Animator>().enabled);
        // A bought shutter tapped again, with cash enough, is not paid for twice.
        PlayerPrefs.SetInt("currentCash", 50000);
        // The full 50000 remains after the second tap. The 5.6-second wait covers the delay before
        // MissionComplete, which also disarms the taps.
        Play("tap Shutter_1", "wait 5.6");
        Assert.Equal(50000, PlayerPrefs.GetInt("currentCash"));
        Assert.True(Find("MissionComplete").activeSelf);
        Assert.False(Find("TapDetector").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("gameProgression"));
    }

    [Fact]
    public void ShutterTooDearIsRefusedAndEveryGoodBuySaysSo()
    {
        // Shutter_2 costs 60000, more than the starting 50000, so cash and the shutter stay
        // unchanged.
        StartLevel(0);
        Play("drive Checkpoint1", "tap Shutter_2");
        Assert.Equal("You Don't Have Enough Cash To Buy This Job!", Text("BoughtText"));
        Assert.Equal(50000, PlayerPrefs.GetInt("currentCash"));
        Assert.False(Find("Shutter_2").GetComponent<Animator>().enabled);

        PlayerPrefs.SetInt("currentCash", 1000000);
        string[] jobs = { "Second", "Third", "Fourth" };
        // Each purchase names its job by order: shutter 2 is the Second job, up to shutter 4 as
        // the Fourth.
        for (int shutter = 2; shutter <= 4; shutter++)
        {
            Play("tap Shutter_" + shutter);
            Assert.Equal("You Succesfully Unlock Your " + jobs[shutter - 2] + " Job!", Text("BoughtText"));
            Assert.True(Find("Shutter_" + shutter).GetComponent<Animator>().enabled);
        }
        // The prices are 60000, 150000 and 250000, which leaves 1000000 - 460000 = 540000.
        Assert.Equal(1000000 - 60000 - 150000 - 250000, PlayerPrefs.GetInt("currentCash"));
        Play("wait 6");
        Assert.True(Find("MissionComplete").activeSelf);
    }

    [Fact]
    public void DealCountsTheCashUpToTheSaveAndPlaysItsCutScene()
    {
        // Driving into SandeeShop swaps the shop trigger for its deal dialog.
        StartLevel(2);
        Play("drive SandeeShop");
        Assert.True(Find("SandeeDeal").activeSelf);
        Assert.False(Find("SandeeShop").activeSelf);

        // 60000 is no multiple of the 25000 step: the display still ends on the saved cash.
        Play("click SandeeDeal DealDone", "wait 0.5");
        // The deal adds 60000 to the saved 50000. Counting in 25000 steps, the display shows 75000
        // and 100000 and then stops at the saved 110000 rather than 125000.
        Assert.Equal(110000, PlayerPrefs.GetInt("currentCash"));
        Assert.Equal("110000", Text("Cash"));
        GameObject cutScene = Engine.roots.Single(g => g.name == "CutScene");
        // After the deal, the cut scene's first child is active and its second is not, the first
        // shop vehicle is hidden and the dialog closes.
        Assert.True(cutScene.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(cutScene.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(Find("CarShopsVehicles").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Find("SandeeDeal").activeSelf);

        // The Jason dialog opens with a deal of 75000.
        Play("click JasonDeal ShowDealDialog");
        Assert.True(Find("JasonDeal").activeSelf);
        Assert.Equal(75000, Find("JasonDeal").GetComponent<DealDialogController>().dealAmount);
    }

    [Fact]
    public void PauseFreezesAndResumes()
    {
        StartLevel(0);
        // RevertTime toggles timeScale between 0 and 1 on each click.
        Play("click HelperMethods RevertTime");
        Assert.Equal(0, Time.timeScale);
        Play("click HelperMethods RevertTime");
        Assert.Equal(1, Time.timeScale);
        // Resume after a pause restores time and prints interstitial 2.
        Play("click HelperMethods RevertTime", "click HelperMethods BtnResume");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("interstitial 2", output.ToString());
    }

    [Fact]
    public void RestartNextLevelAndMainMenu()
    {
        StartLevel(0);
        // btnNext from level 0 loads the hand-off level.
        Play("click HelperMethods btnNext", "wait 1");
        Assert.True(Find("HandOff").activeSelf);
        // Restart reloads the level after Detector1 was used, so the detector and the first car's
        // control are back.
        Play("drive Detector1", "click HelperMethods BtnRestart", "wait 1");
        Assert.True(Find("HandOff").activeSelf);
        Assert.True(Find("Detector1").activeSelf);
        Assert.True(Find("Car1").GetComponent<RCC_CarControllerV3>().enabled);

        Play("click HelperMethods BtnMainMenu", "wait 1");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("Levels"));
        // Going back to the menu leaves exactly one DataHolder, so the kept holder is not
        // duplicated.
        Assert.Single(Engine.All(), g => g.name == "DataHolder");
    }

    /// <summary>
    /// The lines printed for rate-us, more-games and remove-ads in that order. The remove-ads
    /// purchase reports as not made.
    /// </summary>
    static readonly string[] Extras = { "open https://play.google.com/store/apps/details?id=com.example.cargame", "open https://example.com/more-games", "purchase 0 not made" };

    /// <summary>
    /// Sound lines are dropped so that the ordered comparisons see only store, ad and quit output.
    /// </summary>
    string[] Printed() => output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).Where(l => !l.StartsWith("sound")).ToArray();

    [Fact]
    public void MenuExtrasOpenTheStoreAskForAdsAndQuit()
    {
        // showAdd 1 prints a banner 0 and then an interstitial 1 line, and OnGameQuit prints quit
        // and sets Engine.quit.
        Play("click MainMenu BtnRateUs", "click MainMenu BtnMoreGame", "click MainMenu RemoveAds", "click MainMenu showAdd 1", "click MainMenu OnGameQuit");
        Assert.Equal(Extras.Concat(new[] { "banner 0", "interstitial 1", "quit" }), Printed());
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GameplayExtrasDoAsTheMenus()
    {
        StartLevel(0);
        // Output from the menu and the load is cleared, so only the gameplay extras are compared.
        output.GetStringBuilder().Clear();
        Play("click HelperMethods BtnRateUS", "click HelperMethods BtnMoreGames", "click HelperMethods BtnRemoveAds");
        Assert.Equal(Extras, Printed());
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void MissionCompleteAsksForEitherInterstitialUnlessAdsAreRemoved()
    {
        StartLevel(0);
        // Twenty calls are made so that both interstitial variants are expected to have appeared.
        for (int i = 0; i < 20; i++) Play("click HelperMethods ShowMissionCompleteScreen");
        Assert.Contains("interstitial 3", output.ToString());
        Assert.Contains("interstitial 4", output.ToString());

        // With RemoveAds set to 1, no interstitial or banner line is printed in gameplay or on the
        // menu.
        PlayerPrefs.SetInt("RemoveAds", 1);
        output.GetStringBuilder().Clear();
        Play("click HelperMethods ShowMissionCompleteScreen", "click HelperMethods RevertTime", "click HelperMethods BtnMainMenu", "wait 1", "click MainMenu showAdd 1");
        Assert.DoesNotContain("interstitial", output.ToString());
        Assert.DoesNotContain("banner", output.ToString());
    }

    [Fact]
    public void SuccessPanelCashCountUpAndFailScreen()
    {
        StartLevel(0);
        // The success panel appears between 4.9 and 5.9 seconds after SuccesPanelEnabler.
        Play("click HelperMethods SuccesPanelEnabler", "wait 4.9");
        Assert.False(Find("SuccessPanel").activeSelf);
        Play("wait 1");
        Assert.Equal("Well done!", Text("SuccessText"));

        HelperMethods helper = Find("HelperMethods").GetComponent<HelperMethods>();
        // The coroutine is started directly. It reaches the saved 110000 within half a second, and
        // MissionComplete follows within two more seconds.
        helper.StartCoroutine(helper.AddCash(60000, 25000));
        Play("wait 0.5");
        Assert.Equal("110000", Text("Cash"));
        Assert.False(Find("MissionComplete").activeSelf);
        Play("wait 2");
        Assert.True(Find("MissionComplete").activeSelf);

        // Opening the fail screen plays the fail sound.
        Play("open MissionFail");
        Assert.Contains("sound fail", output.ToString());
    }

    [Fact]
    public void TankStandsAtItsSpawnPointAndHiddenObjectsStayHidden()
    {
        // Level 3 puts the tank at its spawn point, and Traffic and Barrier stay inactive.
        StartLevel(3);
        Assert.Equal(Find("TankSpawnPoint").transform.position, Find("PlayerTank").transform.position);
        Assert.False(Find("Traffic").activeSelf);
        Assert.False(Find("Barrier").activeSelf);
    }
}
