/*
 * Boots the game through Play.Game with a chosen room, saved flags and bag, drives it by taps and
 * waits, then checks saved data, sprites, texts, positions and colours. Bag checks follow slot
 * order: a used-up item disappears and the later ones move forward, while a new item goes at the
 * end. Play.Tap waits one second after each tap and Host.Tap does not, which is how timed steps
 * are checked.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rooms and their close-ups, from saved flags and items as the game writes them.</summary>
public class RoomTests
{
    [Fact]
    public void Room1FloorKeyLampStatueDoorAndWhiteCat()
    {
        // Bag starts as 7, 2; the key from the crack is appended as item 1.
        Game(1, "", 7, 2);
        Tap("FloorCrack", "Crack1", "Key");
        Assert.Equal(new[] { 7, 2, 1 }, Bag());
        Assert.False(Shown("Key"));
        Tap("ButtonBatsu");
        Assert.Equal("Room1_FloorCrack2", Sprite("FloorCrack"));

        Tap("DoorClose");
        Assert.Equal("鍵がかかっている", Text("TapText"));

        Tap("LampLeft");
        Select(7);
        // Host.Tap without a wait: item 11 is not yet given at 0.5 s but is by 1 s, and item 7
        // stays in the bag.
        Host.Tap("Screw");
        Host.Wait(0.5f);
        Assert.Equal(new[] { 7, 2, 1 }, Bag());
        Host.Wait(0.5f);
        Assert.Equal(new[] { 7, 2, 1, 11 }, Bag());
        Tap("ButtonBatsu");
        Assert.False(Shown("LampLeft"));

        Tap("StandLeft");
        Select(2);
        Tap("Stand");
        // Item 2 on the stand shows the statue in the close-up, then in the room, after which
        // DoorOpen leads to room 3.
        Assert.True(Shown("Statue1"));
        Tap("ButtonBatsu", "DoorClose");
        Assert.True(Shown("Statue"));
        Tap("DoorOpen");
        Assert.Equal(3, UserData.nowRoomNumber);
        Assert.True(Shown("Room3"));

        Tap("ArrowB", "WhiteCat");
        Assert.Equal("秘宝を探すにゃ！", Text("TapText"));
        // Setting the flag directly changes what the cat says on its next tap.
        UserData.SetFlag("UseItemJewel");
        Tap("WhiteCat");
        Assert.Equal("マジで怖いにゃ～", Text("TapText"));
    }

    [Fact]
    public void Room2KeyBoxCrowPictureAndDoorPicture()
    {
        Game(2, "", 1, 7, 18);
        // With nothing selected the box takes and gives nothing.
        Tap("Box1");
        Assert.Equal(new[] { 1, 7, 18 }, Bag());
        Select(1);
        Tap("Box1", "Box2");
        // Key 1 is used up and item 2 appended, so 7 and 18 move forward.
        Assert.Equal(new[] { 7, 18, 2 }, Bag());
        Assert.True(Shown("Box3"));

        Tap("Crow");
        Select(7);
        Tap("Screw");
        Assert.False(Shown("Screw"));
        Assert.False(Shown("Plate"));
        Tap("Knife");
        // The screwdriver removes screw and plate, the knife then adds item 8, and item 7 is kept.
        Assert.Equal(new[] { 7, 18, 2, 8 }, Bag());
        Tap("ButtonBatsu");
        Assert.True(Shown("DropPlate"));
        Assert.Equal("Room2_PlateCrow2", Sprite("PlateCrow"));

        Tap("Door");
        Assert.False(Shown("Stairs"));
        Select(18);
        Tap("Base");
        Assert.True(Shown("Stairs"));
        // The stairs show only after item 18 is used on the base, which also removes 18.
        Assert.Equal(new[] { 7, 2, 8 }, Bag());
    }

    [Fact]
    public void Room3JewelWallPanelsCrowWoodBoxRodOpenerAndCover()
    {
        Game(3, "", 5, 6, 9, 12);
        Select(5);
        Tap("Picture1");
        Assert.True(Shown("Picture2"));
        Assert.True(Shown("Fire"));

        Tap("QuestPanel");
        Select(6);
        Tap("Panel_1");
        Assert.Equal(1, Renderer("Panel_1").color.a);
        Tap("ButtonOK");
        Assert.Equal("ハズレにゃ", Text("TapText"));
        Assert.Equal(0, Renderer("Panel_1").color.a);
        Tap("ButtonBatsu");
        Assert.True(Shown("Crow"));

        Select(9);
        Tap("Meat1");
        Assert.False(Shown("Meat1"));
        // Item 10 is not in the starting bag, so it comes from using item 9 on Meat1.
        Select(10);
        Tap("Crow");
        Assert.Equal("Room3_Crow3", Sprite("Crow"));
        Host.Wait(1);
        Assert.True(UserData.GetFlag("CrowMove"));
        // One second later the crow has moved: CrowMove is set and it stands at x −300.
        Assert.Equal(-300, GameObject.Find("Crow").transform.localPosition.x);

        Select(12);
        Tap("Fire", "Opener");
        // Items 5, 10 and 12 are used up and item 14 is appended.
        Assert.Equal(new[] { 6, 14 }, Bag());
        Assert.False(Shown("Opener"));

        Tap("BoxBase", "Panel_1", "ButtonOK");
        Assert.Equal("ハズレにゃ", Text("TapText"));
        Assert.Equal("DetaliBoxQuest_Panel1", Sprite("Panel_1"));
        // From the state the wrong attempt left, these taps give the right answer.
        Tap("Panel_2", "Panel_2", "Panel_2", "Panel_3", "Panel_3", "Button_1", "Button_1", "Button_1", "Button_2",
            "Button_3", "Button_3", "Button_3", "Button_3", "ButtonOK");
        Assert.Equal("正解にゃ", Text("TapText"));
        Tap("Sword", "Cork1", "InnerLid");
        // With no item selected, tapping Cork1 and the inner lid leaves Cork1 in place; with item
        // 14 selected they give way.
        Assert.True(Shown("Cork1"));
        Select(14);
        Tap("Cork2", "InnerLid", "Light");
        Assert.True(Shown("Bat"));
        // Item 14 is used up; items 13 and 15 are added.
        Assert.Equal(new[] { 6, 13, 15 }, Bag());
        Tap("ButtonBatsu");
        Assert.True(Shown("BoxOpen"));

        Tap("Cover");
        Assert.Equal(100, GameObject.Find("Cover").transform.localPosition.y);
        // Each tap on the cover toggles it between y 100 and 0.
        Tap("Cover");
        Assert.Equal(0, GameObject.Find("Cover").transform.localPosition.y);
    }

    [Fact]
    public void Room4BookOrderDroppedBookSlideDoorAndPot()
    {
        Game(4, "", 4);
        Tap("BookQuest", "Book_1");
        // Before item 4 is used, a tap leaves Book_1 at y −35.
        Assert.Equal(-35, GameObject.Find("Book_1").transform.localPosition.y);
        Select(4);
        Tap("UseBookCollider");
        Assert.True(Shown("Book_3"));
        Tap("Book_1");
        Assert.Equal(35, GameObject.Find("Book_1").transform.localPosition.y);
        Tap("Book_2");
        Assert.Equal(-35, GameObject.Find("Book_1").transform.localPosition.y);
        Assert.Equal("DetailBookShelfQuest_Book1", Sprite("Book_1"));
        // After item 4, one tap lifts Book_1 to 35 and a tap on Book_2 puts it back at −35; those
        // two taps do not yet solve the order.
        Assert.False(UserData.GetFlag("R4BookShelfQuestClear"));
        Tap("Book_4", "Book_3");
        Assert.Equal("正解にゃ", Text("TapText"));

        Tap("ButtonBatsu");
        Assert.False(Shown("BookRight"));
        Tap("DropBook");
        Assert.Empty(Bag());
        Tap("DropBook", "DropBook");
        Assert.Equal(new[] { 5 }, Bag());
        // The bag is empty after the first DropBook tap; the third tap gives item 5 and the last
        // sprite.
        Assert.Equal("Room4_DropBook3", Sprite("DropBook"));

        Tap("SlideDoor", "Vase");
        // The slide door ends at x 160 and the pot, item 3, is taken.
        Assert.Equal(160, GameObject.Find("SlideDoor").transform.localPosition.x);
        Assert.Equal(new[] { 5, 3 }, Bag());
        Assert.False(Shown("Vase"));
    }

    [Fact]
    public void PotOnTheOctopusGivesInkThatSolvesTheWallPanelsAndOpensTheWayToRoom6()
    {
        var game = Game(5, "UseItemJewel", 3);
        Select(3);
        Tap("Octopus");
        // Item 3 on the octopus becomes item 6 and the octopus goes.
        Assert.Equal(new[] { 6 }, Bag());
        Assert.False(Shown("Octopus"));

        game.ChangeRoom(3);
        Tap("QuestPanel");
        Select(6);
        Tap("Panel_2", "Panel_4", "Panel_6", "ButtonOK");
        Assert.True(UserData.GetFlag("R3WallQuestClear"));
        // Panels 2, 4 and 6 with item 6 clear the wall and use up item 6.
        Assert.Empty(Bag());

        game.ChangeRoom(4);
        Host.Wait(1);
        Tap("BookShelfBack");
        Assert.Equal(6, UserData.nowRoomNumber);
    }

    [Fact]
    public void Room5BedSlideNumberPictureAndSafe()
    {
        Game(5, "", 8);
        Tap("SlideLeftClose", "Book");
        Assert.True(Shown("SlideLeftOpen"));
        Assert.Equal(new[] { 8, 4 }, Bag());

        Select(8);
        Tap("Picture");
        // The number picture fades in: about half alpha one second after the tap, full a second
        // later.
        Assert.InRange(Renderer("PictureNumber").color.a, 0.4f, 0.6f);
        Host.Wait(1);
        Assert.Equal(1, Renderer("PictureNumber").color.a);

        Tap("SafeClose", "Button_4", "Button_1", "Button_3", "Button_2", "Button_4");
        Assert.Equal("DetailSafeQuest_Button", Sprite("Button_4"));
        // Without ChangeRose the right code does not clear the safe.
        Assert.False(UserData.GetFlag("R5SafeQuestQuestClear"));

        UserData.SetFlag("ChangeRose");
        Tap("Button_4", "Button_1", "Button_3", "Button_2", "Button_1");
        Assert.Equal("ハズレにゃ", Text("TapText"));
        Tap("Button_4", "Button_1", "Button_3", "Button_2", "Button_4");
        // With ChangeRose set, ending in 1 is wrong and 4, 1, 3, 2, 4 is right.
        Assert.Equal("正解にゃ", Text("TapText"));
        Tap("DetailBackground", "Poster");
        Assert.False(Shown("SafeClose"));
        // Item 8 went into the picture; the poster adds 18.
        Assert.Equal(new[] { 4, 18 }, Bag());
    }

    [Fact]
    public void Room6RopeCaseCodeCoatRoseAndCrystalRoseStill()
    {
        Game(6, "BossCatMoveEnd", 15);
        Assert.True(GameObject.Find("GameManager").GetComponent<GameManager>().isAnimation);
        Assert.False(Shown("ArrowB"));
        Host.Wait(1);
        Assert.True(UserData.GetFlag("CageMove"));
        // With BossCatMoveEnd saved, the cage moves on entry: ArrowB stays hidden until CageMove
        // is set a second later.
        Assert.True(Shown("ArrowB"));

        UserData.SetCaseQuestAnswer(1, 9);
        Tap("CaseCover", "Panel_1");
        // A saved 9 wraps to 0 on one tap.
        Assert.Equal("DetailCaseQuest_Number0", Sprite("Panel_1"));
        Tap("ButtonOK");
        Assert.Equal("ハズレにゃ", Text("TapText"));
        // Index 0 is unused, so positions 1 to 4 get 8, 3, 4, 1; one tap on Panel_4 makes the last
        // 2, and 8342 opens the case.
        for (int i = 1; i <= 4; i++) UserData.SetCaseQuestAnswer(i, new[] { 0, 8, 3, 4, 1 }[i]);
        Tap("ButtonBatsu", "CaseCover", "Panel_4", "ButtonOK");
        Assert.Equal("正解にゃ", Text("TapText"));
        Tap("ButtonBatsu", "CaseRose");
        Assert.Equal(new[] { 16 }, Bag());

        Tap("WallHole");
        Select(16);
        Tap("Vase", "ButtonBatsu");
        Assert.True(Shown("Rose"));
        Host.Wait(2);
        Assert.True(UserData.GetFlag("CageDownAnimationEnd"));

        // Clears the log so the count below covers only the coat taps.
        Log();
        Tap("Coat");
        Assert.Equal(0, GameObject.Find("Coat").transform.localPosition.x);
        Tap("Coat", "Coat", "Coat");
        Assert.Equal("Room6_Rose2", Sprite("Rose"));
        // Four coat taps change the rose's sprite but play the flash sound only once.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log(), "SE/flash"));

        Tap("WallHole", "Rose2");
        Assert.InRange(Renderer("Still").color.a, 0.6f, 0.7f);
        Host.Wait(1);
        // The still fades in: 0.6 to 0.7 alpha one second after the tap, full after two.
        Assert.Equal(1, Renderer("Still").color.a);
        Tap("Still");
        Assert.True(Shown("Still"));
        Host.Wait(1);
        // A tap hides the still within the next second, not at once.
        Assert.False(Shown("Still"));
    }

    [Fact]
    public void Room7DiarySmallBoxLampRodSwordAndClosedExit()
    {
        Game(7, "UseItemJewel", 11, 13);
        Tap("Diary", "ButtonRight", "ButtonRight", "ButtonRight", "ButtonRight");
        Assert.Equal("DetailDiary_Page4", Sprite("Page"));
        Tap("ButtonRight");
        Assert.True(Shown("FrontPage"));
        // Four page turns reach page 4; a fifth returns to the front page and hides the in-page
        // objects.
        Assert.False(Shown("InPageObject"));

        // Saves 2, 9, 1, 2; one tap on Panel_4 makes 2913, the box's code.
        for (int i = 1; i <= 4; i++) UserData.SetSmallBoxQuestAnswer(i, new[] { 0, 2, 9, 1, 2 }[i]);
        Tap("ButtonBatsu", "Box", "Panel_4", "ButtonOK", "ButtonBatsu", "Box", "Box");
        Assert.Equal(new[] { 11, 13, 9 }, Bag());
        Assert.Equal("Room7_Box3", Sprite("Box"));

        Select(11);
        // Host.Tap without a wait: the second speech bubble is up at 1.4 s, and by 1.6 s the rod
        // has replaced the mother's door.
        Host.Tap("DoorMother");
        Host.Wait(1.4f);
        Assert.True(Shown("MotherFukidashi2"));
        Host.Wait(0.2f);
        Assert.True(Shown("Rod"));
        Assert.False(Shown("DoorMother"));
        Tap("Rod");
        // Item 11 is used up and the rod adds 12.
        Assert.Equal(new[] { 13, 9, 12 }, Bag());

        Tap("Body");
        Assert.True(Shown("Fukidashi2"));
        Select(13);
        Tap("Body");
        // Item 13 hides ArrowL while the boss cat moves; two seconds later BossCatMoveEnd is set
        // and the arrow is back.
        Assert.False(Shown("ArrowL"));
        Host.Wait(2);
        Assert.True(UserData.GetFlag("BossCatMoveEnd"));
        Assert.True(Shown("ArrowL"));

        Tap("DoorBack");
        // With these flags the back door does not leave GameScene.
        Assert.Equal("GameScene", Engine.sceneName);
    }
}
