/*
 * Drives the game's screens end to end through the Play helpers (Boot, Tap, Shown, Text, Log,
 * Game, Bag, Select), asserting on scene names, visible objects, displayed text, saved UserData
 * values and the recorded call log. Each test starts from Boot or Game and then taps named objects
 * in the order a player would, so the sequence of taps is part of what is tested. Log entries from
 * the engine, audio and ad calls are read back as strings and matched by substring or regex. Store
 * links are asserted only by prefix, and one test sets an environment variable to switch the
 * rewarded video off.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Boot, title, story, game screen, bag, texts, hints, ending, ads and links.</summary>
public class ScreenTests
{
    [Fact]
    public void BootSetsUpOnceThenLoadsTheTitle()
    {
        // Besides loading the title, the first boot must set the language, start the push and ad
        // SDKs, and register the rewarded-video callback that the hint test relies on later.
        Boot();
        var log = Log();
        Assert.Equal("TitleScene", Engine.sceneName);
        Assert.Equal("Japanese", Initializer.language);
        Assert.Contains("OneSignal.EndInit", log);
        Assert.Contains("IronSource.Agent.init", log);
        Assert.Contains("IMobileSdkAdsUnityPlugin.start YOUR_FULLSCREEN_SPOT_ID", log);
        Assert.NotNull(IronSourceEvents.onRewardedVideoAdRewardedEvent);

        // Reloading the boot scene checks that setup runs once: each persistent object must exist
        // exactly once afterwards, not once per boot.
        SceneManager.LoadScene("BootScene");
        Host.Wait(2);
        Assert.Equal("TitleScene", Engine.sceneName);
        foreach (var kept in new[] { "AdController", "VideoScript", "BlackOut", "Sound" })
        {
            Assert.Single(Engine.Objects(), gameObject => gameObject.name == kept);
        }
    }

    [Fact]
    public void LogoEndShowsTheCompanyAdOrOnEveryThirdLaunchTheReviewPopupUntilNeverShow()
    {
        Boot();
        Host.Wait(2);
        Assert.Contains("IMobileSdkAdsUnityPlugin.show YOUR_FULLSCREEN_SPOT_ID\n", Log());
        Assert.False(Shown("Review"));

        // PlayCount values 2, 5, 8 and 11 are three apart, so each following boot lands on a
        // review launch under the every-third-launch rule this test checks.
        UserData.SetInt("PlayCount", 2);
        Boot(true);
        Host.Wait(2);
        // On a review launch the fullscreen ad must not be shown, so the popup text is the only
        // thing on screen.
        Assert.DoesNotContain("show YOUR_FULLSCREEN_SPOT_ID\n", Log());
        Assert.Equal("今後も楽しいアプリを\n提供していく為、\nアプリの評価をお願いします", Text("Text"));
        Tap("ButtonReview");
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=", Log());
        Assert.False(Shown("Review"));

        UserData.SetInt("PlayCount", 5);
        Boot(true);
        Host.Wait(2);
        // Choosing later closes the popup without opening any link, so the review can come back on
        // a later review launch.
        Tap("ButtonLater");
        Assert.False(Shown("Review"));
        Assert.DoesNotContain("OpenURL", Log());

        UserData.SetInt("PlayCount", 8);
        Boot(true);
        Host.Wait(2);
        // Choosing never-show must stop the popup even though PlayCount 11 is another review
        // launch.
        Tap("ButtonNotShow");
        UserData.SetInt("PlayCount", 11);
        Boot(true);
        Host.Wait(2);
        Assert.False(Shown("Review"));
    }

    [Fact]
    public void NewGameAsksBeforeErasingSaveDataThenStoryThenGameAndContinueGoesStraightIn()
    {
        Boot();
        Tap("ButtonStart");
        Assert.Equal("MangaScene", Engine.sceneName);
        Assert.True(Shown("Opening"));
        Assert.False(Shown("Ending"));
        Tap("ButtonNext", "Tutorial1");
        Assert.Equal("GameScene", Engine.sceneName);

        // The second boot finds the save data from the first run, so Start now asks for
        // confirmation instead of going straight to the story.
        Boot(true);
        Tap("ButtonStart");
        Assert.Equal("途中までの保存データがあります。\n最初から始める場合保存データは\n削除されます。\nよろしいですか？", Text("Text"));
        Tap("ButtonNo");
        Assert.False(Shown("Continue"));
        Tap("ButtonStart", "ButtonYes");
        Assert.Equal("MangaScene", Engine.sceneName);
        // Confirming a new game clears progress, which is seen here as the tutorial flag being
        // unset again.
        Assert.False(UserData.GetFlag("TutorialFinish"));

        Boot(true);
        Tap("ButtonContinue");
        Assert.Equal("GameScene", Engine.sceneName);
    }

    [Fact]
    public void SynopsisShowsTheEnglishImageAndTextOffJapanese()
    {
        Boot();
        Tap("ButtonSynopsis");
        Assert.StartsWith("海賊たちに", Text("Text"));
        // With Japanese text the image has no sprite; only the English locale swaps one in.
        Assert.Null(GameObject.Find("Image").GetComponent<Image>().sprite);
        Tap("ButtonClose");
        Assert.False(Shown("Synopsis"));

        Boot(false, "en_US.UTF-8");
        Tap("ButtonSynopsis");
        Assert.StartsWith("A white cat", Text("Text"));
        Assert.Equal("PreviousImage", GameObject.Find("Image").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void GameOpensTheTutorialOnceWithBgmAndBannerAndArrowsJoinTheRooms()
    {
        Boot();
        // The result is discarded; the assertions below use the Log() read taken after the
        // Continue tap.
        Log();
        Tap("ButtonContinue");
        var log = Log();
        Assert.Contains("AudioSource.Play Sounds/BGM/game (loop)", log);
        Assert.Contains("IronSource.Agent.displayBanner", log);
        Assert.True(Shown("Tutorial1"));
        Assert.True(Shown("Room1"));
        // Only arrows that are shown survive the Where filter, so room 1 must offer exactly the
        // right arrow.
        Assert.Equal(new[] { "ArrowR" }, new[] { "ArrowL", "ArrowR", "ArrowB" }.Where(Shown));
        Tap("Tutorial1");
        Assert.False(Shown("Tutorial1"));

        var game = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Each tuple gives a start room, its arrow letters and the target digit for each arrow,
        // paired by position; for (3, "BR", "14") the down arrow leads to room 1 and the right
        // arrow to room 4.
        foreach (var (start, arrows, rooms) in new[] { (1, "R", "2"), (2, "L", "1"), (3, "BR", "14"), (4, "LR", "35"), (5, "L", "4"), (6, "BR", "47"), (7, "L", "6") })
        {
            for (int i = 0; i < arrows.Length; i++)
            {
                // ChangeRoom resets to the start room before every arrow, so each arrow is tested
                // from the same place.
                game.ChangeRoom(start);
                Tap("Arrow" + arrows[i]);
                // Subtracting '0' turns the target digit into its room number, for example '4' -
                // '0' = 4.
                Assert.Equal(rooms[i] - '0', UserData.nowRoomNumber);
                Assert.True(Shown("Room" + rooms[i]));
                Assert.False(Shown("Room" + start));
            }
        }

        // After the tutorial has been closed once, a new session must not open it again.
        Boot(true);
        Tap("ButtonContinue");
        Assert.False(Shown("Tutorial1"));
    }

    [Fact]
    public void BagFillsTheFirstFreeSlotMovesItemsUpKeepsWhatIsNotUsedUpAndOpensItemPopups()
    {
        var game = Game(1, "", 1, 2, 3);
        game.GetItem(4);
        Assert.Equal(new[] { 1, 2, 3, 4 }, Bag());
        Assert.Equal("Item4", GameObject.Find("Item4").GetComponent<Image>().sprite.name);

        Select(3);
        Assert.True(Shown("Frame3"));
        // Removing item 2 shifts items 3 and 4 up one slot, so the selection frame follows item 3
        // from frame 3 to frame 2 and slot 4 is left without a sprite.
        game.LostItem(2);
        Assert.Equal(new[] { 1, 3, 4 }, Bag());
        Assert.True(Shown("Frame2"));
        Assert.False(Shown("Frame3"));
        Assert.Null(GameObject.Find("Item4").GetComponent<Image>().sprite);

        // UseItem(false) keeps the item in the bag but still clears the selection, whereas the
        // default call below consumes item 3.
        game.UseItem(false);
        Assert.Equal(new[] { 1, 3, 4 }, Bag());
        Assert.Equal(0, UserData.selectedItem);
        Assert.False(Shown("Frame2"));
        Select(3);
        game.UseItem();
        Assert.Equal(new[] { 1, 4 }, Bag());

        Select(1);
        // Tapping an already selected item a second time opens its item popup, and only one popup
        // may exist.
        Tap("Item1", "Item1");
        Assert.Single(Engine.Objects(), gameObject => gameObject.name == "GetItem");
        Assert.Equal("鍵", Text("ItemName"));
        Tap("ButtonClose");
        Assert.False(Shown("GetItem"));
        Assert.False(game.showPopup);

        // These six items take the bag from two to eight, which is full but still without the
        // full-bag popup.
        foreach (var item in new[] { 5, 6, 7, 8, 9, 10 }) game.GetItem(item);
        Host.Wait(1);
        Assert.False(Shown("ItemMax"));
        // A ninth item is refused: the bag stays at the same eight items and the full-bag message
        // is shown.
        game.GetItem(11);
        Host.Wait(1);
        Assert.Equal(new[] { 1, 4, 5, 6, 7, 8, 9, 10 }, Bag());
        Assert.Equal("アイテムがいっぱいで\n入手できません", Text("Text"));
    }

    [Fact]
    public void TapTextShowsItsTextAndSeAndItsContinuationOnTheNextTap()
    {
        var game = Game();
        Log();
        game.ShowTapText("UseItemVase");
        Host.Wait(1);
        Assert.Equal("タコは壺に入っていったようだ・・・", Text("TapText"));
        // The first page plays no sound effect; the item-get sound comes only with the
        // continuation shown on the next tap.
        Assert.DoesNotContain("SE/", Log());
        Tap("TextArea");
        Assert.Equal("しかし、壺には墨だけが残っていた", Text("TapText"));
        Assert.Contains("AudioSource.PlayOneShot Sounds/SE/item_get", Log());
        Tap("TextArea");
        Assert.False(Shown("TextArea"));

        // Under the English locale the door message is still the Japanese text, while the
        // wrong-answer text comes out as Miss!!
        Boot(false, "en_US.UTF-8");
        UserData.SetFlag("TutorialFinish");
        Tap("ButtonContinue");
        Tap("DoorClose");
        Assert.Equal("鍵がかかっている", Text("TapText"));
        game = GameObject.Find("GameManager").GetComponent<GameManager>();
        game.ChangeRoom(3);
        Tap("QuestPanel", "ButtonOK");
        Assert.Equal("Miss!!", Text("TapText"));
        Assert.Contains("AudioSource.PlayOneShot Sounds/SE/hazure", Log());
    }

    [Fact]
    public void HintButtonOffersTheVideoAndAfterTheRewardShowsHintPages()
    {
        Game();
        Tap("ButtonHint");
        // Hints are offered only behind a rewarded video, so BGM must stop and the video must be
        // requested before the hint pages appear.
        Assert.Equal("動画を視聴して\nヒントを見ますか？", Text("Text"));
        Log();
        Tap("ButtonShow");
        var log = Log();
        Assert.Contains("AudioSource.Stop\n", log);
        Assert.Contains("IronSource.Agent.showRewardedVideo", log);
        Assert.False(Shown("ShowMovie"));
        Assert.Equal("扉の開け方", Text("Title1"));
        Assert.True(Shown("Title7"));

        // Going back from the first page stays on the first page.
        Tap("ButtonPrev");
        Assert.Equal("扉の開け方", Text("Title1"));
        Tap("ButtonNext");
        Assert.Equal("おばあさんの対処", Text("Title1"));
        // Two more taps reach the last page, which has only one title.
        Tap("ButtonNext", "ButtonNext");
        Assert.Equal("脱出の仕方", Text("Title1"));
        Assert.False(Shown("Title2"));

        Tap("Title1");
        Assert.Equal("脱出の仕方", Text("HintTitle"));
        Assert.NotEmpty(Text("HintDetail"));
        Assert.NotEmpty(Text("HintMoreDetail"));
        Tap("ButtonClose");
        Assert.False(Shown("Hint"));

        // The variable is reset in finally so later tests still get a video even if the tap
        // throws.
        Environment.SetEnvironmentVariable("IRONSOURCE_NO_VIDEO", "1");
        try
        {
            Tap("ButtonHint");
        }
        finally
        {
            Environment.SetEnvironmentVariable("IRONSOURCE_NO_VIDEO", null);
        }
        Assert.True(Shown("NoMovie"));
        Assert.Equal("ただいま見れる動画はありません\n時間をおいてから\n再度お試しください", Text("Text"));
    }

    [Fact]
    public void EscapeGoesToTheEndingThenTheClearScreenAndBackToTheTitle()
    {
        // Starting in room 7 with the poster already used lets the back door lead straight to the
        // ending.
        Game(7, "UseItemPoster");
        Tap("DoorBack");
        Host.Wait(1);
        Assert.True(Shown("Ending"));
        Assert.Contains("AudioSource.PlayOneShot Sounds/SE/Owari", Log());

        Tap("ButtonNext");
        var log = Log();
        Assert.Equal("ClearScene", Engine.sceneName);
        Assert.Contains("Analytics.CustomEvent Clear", log);
        Assert.Contains("IronSource.Agent.hideBanner", log);
        // The clear screen hides the bottom banner and makes another ad view visible instead.
        Assert.Matches("IMobileSdkAdsUnityPlugin.setVisibility view [0-9]+ True", log);

        Tap("ButtonReview", "ButtonOtherApp", "Banner");
        log = Log();
        Assert.Contains("Analytics.CustomEvent OnClickButtonReview", log);
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=", log);
        Assert.Contains("Analytics.CustomEvent OnClickBanner", log);
        // Splitting on the store prefix gives one more piece than there are matches, so 3 means
        // each of the three taps opened a store page.
        Assert.Equal(3, log.Split("Application.OpenURL https://play.google.com/").Length - 1);
        Tap("ButtonTop");
        Assert.Equal("TitleScene", Engine.sceneName);
    }

    [Fact]
    public void PauseAndResumeAreCountedButNotAfterATweetAndABannerClickTakesOneOff()
    {
        Boot();
        Engine.Pause(true);
        Assert.True(UserData.GetFlag("pause"));
        Engine.Pause(false);
        Assert.Equal(1, UserData.GetInt("PausedCount"));
        // With this flag set, the next pause and resume must not be counted, and the resume clears
        // the flag.
        UserData.SetFlag("Twetter");
        Engine.Pause(true);
        Engine.Pause(false);
        Assert.Equal(1, UserData.GetInt("PausedCount"));
        Assert.False(UserData.GetFlag("Twetter"));

        Log();
        // A banner click takes one off the pause count, here from 1 to 0, and reloads the banner
        // by destroying it first.
        IronSourceEvents.onBannerAdClickedEvent();
        Assert.Equal(0, UserData.GetInt("PausedCount"));
        Assert.Contains("IronSource.Agent.destroyBanner\nIronSource.Agent.loadBanner BANNER BOTTOM", Log());
    }

    [Fact]
    public void GameOverClearsItsFlagsAndTheMovieAdSceneShowsTheInterstitialThenTheGame()
    {
        var game = Game(1, "OnClickSwitch GetItemSkull");
        var gameOver = new GameObject("GameOver");
        gameOver.AddComponent<GameOverAnimationController>();
        Host.Wait(1);
        // The animation events are sent in the order the game-over animation would fire them, and
        // the game stays locked while it plays.
        gameOver.SendMessage("StartAnimation");
        Assert.True(game.isAnimation);
        gameOver.SendMessage("SetSoundStupid");
        Assert.Contains("Sounds/SE/stupid", Log());
        gameOver.SendMessage("ChangeSceneGameOver");
        Assert.False(game.isAnimation);
        // Game over clears this room's progress flags so that the puzzle can be played again.
        Assert.False(UserData.GetFlag("OnClickSwitch") || UserData.GetFlag("GetItemSkull"));

        Host.Wait(1);
        var log = Log();
        // The exact order matters: the interstitial is shown first, and only after the audio has
        // been stopped does the game BGM start again.
        Assert.Contains("IronSource.Agent.showInterstitial\nAudioSource.Stop\nAudioSource.Stop Sounds/BGM/game\nAudioSource.Play Sounds/BGM/game (loop)", log);
        Assert.Equal("GameScene", Engine.sceneName);
    }

    [Fact]
    public void StoreLinksAreAndroidWhateverThePlatformSettingIsGiven()
    {
        // The platform mode is switched to iOS, yet both links must still point at the Android
        // store.
        Initializer.platformMode = Initializer.PlatformMode.iOS;
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", URL.GetStoreURL());
        Assert.StartsWith("https://play.google.com/store/apps/developer?id=", URL.OtherAppURL());
    }
}
