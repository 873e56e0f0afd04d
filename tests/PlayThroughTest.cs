using Xunit;
using static Play;

/// <summary>A new game to the clear screen, by taps alone, as ../shared/JOBS.md plays it.</summary>
public class PlayThroughTest
{
    [Fact]
    public void NewGameToTheClearScreen()
    {
        Boot();
        Tap("ButtonStart", "ButtonNext", "Tutorial1");

        // 1-2: floor key, key box and statue, the door to room 3
        Tap("FloorCrack", "Crack1", "Key", "ButtonBatsu", "ArrowR");
        Select(1);
        Tap("Box1", "Box2", "ArrowL", "StandLeft");
        Select(2);
        Tap("Stand", "ButtonBatsu", "DoorClose", "DoorOpen");

        // 3-4: pot, book, book order, jewel
        Tap("ArrowR", "SlideDoor", "Vase", "ArrowR", "SlideLeftClose", "Book", "ArrowL", "BookQuest");
        Select(4);
        Tap("UseBookCollider", "Book_1", "Book_2", "Book_3", "Book_4", "ButtonBatsu", "DropBook", "DropBook");
        Assert.Equal(new[] { 3, 5 }, Bag());

        // 5-6: jewel in room 3, ink from the octopus, wall panels, bookshelf
        Tap("ArrowL");
        Select(5);
        Tap("Picture1", "ArrowR", "ArrowR");
        Select(3);
        Tap("Octopus", "TextArea", "ArrowL", "ArrowL", "QuestPanel");
        Select(6);
        Tap("Panel_2", "Panel_4", "Panel_6", "ButtonOK", "ButtonOK", "ArrowR", "BookShelfBack");

        // 7: driver, lamp, crow plate and knife
        Tap("Driver", "ArrowB", "ArrowL", "ArrowB", "LampLeft");
        Select(7);
        Tap("Screw", "ButtonBatsu", "ArrowR", "Crow");
        Select(7);
        Tap("Screw", "Knife", "ButtonBatsu");
        Assert.Equal(new[] { 7, 11, 8 }, Bag());

        // 8: number picture, small box and sauce
        Tap("ArrowL", "DoorOpen", "ArrowR", "ArrowR");
        Select(8);
        Tap("Picture", "ArrowL", "BookShelfBack", "ArrowR", "Box");
        Tap("Panel_1", "Panel_1", "Panel_2", "Panel_2", "Panel_2", "Panel_2", "Panel_2", "Panel_2", "Panel_2", "Panel_2", "Panel_2",
            "Panel_3", "Panel_4", "Panel_4", "Panel_4", "ButtonOK", "ButtonBatsu", "Box");

        // 9: meat for the crow, lamp for the grandmother, rod
        Tap("ArrowL", "ArrowB", "ArrowL");
        Select(9);
        Tap("Meat1");
        Select(10);
        Tap("Crow", "ArrowR", "BookShelfBack", "ArrowR");
        Select(11);
        Tap("DoorMother");
        Host.Wait(1);
        Tap("Rod");

        // 10: opener from the fire, wood box, sword, corks, inner lid, black light
        Tap("ArrowL", "ArrowB", "ArrowL");
        Select(12);
        Tap("Fire", "Opener", "BoxBase", "Panel_2", "Panel_2", "Panel_2", "Panel_3", "Panel_3", "Button_1", "Button_1", "Button_1",
            "Button_2", "Button_3", "Button_3", "Button_3", "Button_3", "ButtonOK", "Sword");
        Select(14);
        Tap("Cork1", "InnerLid", "Light", "ButtonBatsu");
        Assert.Equal(new[] { 7, 13, 15 }, Bag());

        // 11: sword on the boss cat, the cage goes up, case code and rose bud
        Tap("ArrowR", "BookShelfBack", "ArrowR");
        Select(13);
        Tap("Body");
        Host.Wait(2);
        Tap("ArrowL");
        Host.Wait(2);
        Tap("CaseCover", "Panel_1", "Panel_1", "Panel_1", "Panel_1", "Panel_1", "Panel_1", "Panel_1", "Panel_1",
            "Panel_2", "Panel_2", "Panel_2", "Panel_3", "Panel_3", "Panel_3", "Panel_3", "Panel_4", "Panel_4", "ButtonOK",
            "ButtonBatsu", "CaseRose");

        // 12: rose in the vase, the coat changes it, the crystal rose still
        Tap("WallHole");
        Select(16);
        Tap("Vase", "ButtonBatsu");
        Host.Wait(2);
        Tap("Coat", "Coat", "WallHole", "Rose2", "Still");
        Host.Wait(1);

        // 13-14: safe and door picture, the stairs, the escape
        Tap("ButtonBatsu", "ArrowB", "ArrowR", "SafeClose", "Button_4", "Button_1", "Button_3", "Button_2", "Button_4", "ButtonBatsu", "Poster");
        Tap("ArrowL", "ArrowL", "ArrowB", "ArrowR", "Door");
        Select(18);
        Tap("Base", "ButtonBatsu", "ArrowL", "DoorOpen", "ArrowR", "BookShelfBack", "ArrowR", "DoorBack");
        Assert.Equal("MangaScene", UnityEngine.Engine.sceneName);
        Assert.True(Shown("Ending"));
        Tap("ButtonNext");
        Assert.Equal("ClearScene", UnityEngine.Engine.sceneName);
        Assert.DoesNotContain("Exception", Log());
        Assert.Equal(new[] { 7 }, Bag());
    }
}
