// The host's scenes and prefabs, as Unity's editor would hold them: just the objects that the game's
// code looks up, in the start state that its ChangeImagesByFlag implies. No game rule lives here.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds objects from code, keyed by the scene names given to SceneManager.LoadScene and by the
/// "Prefabs/" paths the game passes to Resources.Load.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Host.Start calls this just before loading BootScene.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["BootScene"] = () =>
        {
            new GameObject("Initializer").AddComponent<Initializer>();
            new GameObject("BootManager").AddComponent<BootManager>();
        };
        Engine.scenes["TitleScene"] = () =>
        {
            // The three buttons get no handlers here: Host's button table maps each name to a
            // TitleManager method, which it finds by walking up to this root.
            Layout<TitleManager>("TitleManager", "ButtonStart ButtonContinue ButtonSynopsis");
            var logo = new GameObject("Logo");
            logo.AddComponent<LogoAnimationController>();
            // The clip's event sends EndAnimation 2 s after the "Logo" trigger, and clipOnEnable
            // is set to that same trigger name.
            Clip(logo, "Logo", 2, "EndAnimation").clipOnEnable = "Logo";
        };
        Engine.scenes["MangaScene"] = () =>
        {
            // Opening and Ending both start inactive, because this layout does not hide by tag.
            // MangaManager then activates one by the GameClear flag. Child still finds Ending
            // because it searches inactive objects too.
            var ending = Child(Layout<MangaManager>("MangaManager", "Opening- Ending- ButtonNext"), "Ending");
            ending.AddComponent<EndAnimationController>();
            Clip(ending, "Ending", 1, "SetSoundFinish").clipOnEnable = "Ending";
        };
        Engine.scenes["GameScene"] = () =>
        {
            // Numbered expands to Item1@ … Item8@ and Frame1- … Frame8-, eight Images and eight
            // hidden frames matching GameManager's itemBagSize. TapText$ sits inside the hidden
            // TextArea.
            Layout<GameManager>("GameManager", "ArrowL- ArrowR- ArrowB- " + Numbered("Item{0}@", 8) + Numbered("Frame{0}-", 8)
                + "TextArea-(TapText$) ButtonHint");
            var itemSetting = new GameObject("ItemSetting").AddComponent<ItemSetting>();
            // Indices 0 to 18 follow item numbers. Slot value 0 means empty and gets a null sprite
            // rather than itemSP[0].
            itemSetting.itemSP = Enumerable.Range(0, 19).Select(i => Resources.Load<Sprite>("Item" + i)).ToArray();
            itemSetting.itemGetSP = Enumerable.Range(0, 19).Select(i => Resources.Load<Sprite>("ItemGet" + i)).ToArray();
            new GameObject("TapTextSetting").AddComponent<TapTextSetting>();
            new GameObject("HintSetting").AddComponent<HintSetting>();
        };
        Engine.scenes["ClearScene"] = () => Layout<ClearManager>("ClearManager", "ButtonTop ButtonReview ButtonOtherApp Banner");
        Engine.scenes["MovieAdBeforeScene"] = () => new GameObject("MovieAdBeforeManager").AddComponent<MovieAdBeforeManager>();

        Engine.prefabs["Prefabs/BlackOut"] = () => new GameObject("BlackOut");
        // An empty spec leaves only the root, whose name Host maps to OnClickTutorial.
        Prefab<Tutorial1Controller>("Tutorial1", "");
        Prefab<GetItemController>("GetItem", "Item@ ItemName$ ButtonClose");
        Prefab<ItemMaxController>("ItemMax", "Text$ ButtonClose");
        Prefab<ShowMovieController>("ShowMovie", "Text$ ButtonShow ButtonClose");
        Prefab<NoMovieController>("NoMovie", "Text$ ButtonClose");
        Prefab<ContinueController>("Continue", "Text$ ButtonYes ButtonNo");
        Prefab<ReviewController>("Review", "Image@ Text$ ButtonReview@ ButtonLater@ ButtonNotShow@");
        Prefab<SynopsisController>("Synopsis", "Image@ Text$ ButtonClose");
        // Seven titles match HintController's rowCount. HintDetailArea starts inactive rather than
        // tagged, since Prefab defaults hideByTag to false.
        Prefab<HintController>("Hint", Numbered("Title{0}$", 7) + "ButtonPrev ButtonNext ButtonClose"
            + " HintDetailArea-(HintTitle$ HintDetail$ HintMoreDetail$)");

        // The only room built with hideByTag: DoorOpen and Statue get the "Hide" tag and stay
        // active until HideDictionary turns them off. In the other rooms, "-" objects start
        // inactive.
        Prefab<Room1Controller>("Room1", "DoorClose DoorOpen- FloorCrack# LampLeft StandLeft StandRight Statue-# StandRightStatue# WhiteCat#", true);
        Prefab<Room2Controller>("Room2", "Crow# Octopus# Grandmother# Door# Sofa Box1 Box2- Box3- PlateCrow# DropPlate-");
        Prefab<Room3Controller>("Room3", "QuestPanel Picture1 Picture2- BoxBase BoxClose BoxOpen- Cover Meat1 Crow-#"
            + " Fire-~ CandleFireLeft-~ CandleFireRight-~ Opener-", false, room =>
        {
            foreach (var fire in new[] { "Fire", "CandleFireLeft", "CandleFireRight" })
            {
                // Child returns the first match in hierarchy order, so both calls reach the same
                // object.
                Child(room, fire).transform.localScale = new Vector3(100, 100, 1);
                Child(room, fire).AddComponent<FireController>();
            }
            // Opener gets a bare Animator with no clips.
            Child(room, "Opener").AddComponent<Animator>();
        });
        Prefab<Room4Controller>("Room4", "BookQuest# BookRight DropBook-# SlideDoor Vase BookShelfMoveObject BookShelfBack-");
        Prefab<Room5Controller>("Room5", "Bed SafeClose SlideLeftClose SlideLeftOpen- Book- Octopus- Picture PictureNumber-~ Poster- WhiteCat");
        Prefab<Room6Controller>("Room6", "RopeAnimation RopeCageFront RopeLeft CaseCover CaseRose WallHole Driver DriverHole- Coat Rose-# Vase#",
            false, room =>
        {
            var rope = Child(room, "RopeAnimation");
            rope.AddComponent<RopeAnimationController>();
            // Both clips share the one Animator that Clip reuses. Each sends StartAnimation at 0 s
            // and its own end method at 2 s.
            Clip(rope, "MoveUp", 0, "StartAnimation", 2, "EndUpAnimation");
            Clip(rope, "MoveDown", 0, "StartAnimation", 2, "EndDownAnimation");
        });
        Prefab<Room7Controller>("Room7", "Diary Box# MagicSquare DoorClose DoorOpen- DoorMother- MotherFukidashi1- MotherFukidashi2- Rod-"
            + " Body Fukidashi2- BossCatObject DoorBack# WhiteCat", false, room =>
        {
            var bossCat = Child(room, "BossCatObject");
            bossCat.AddComponent<BossCatObjectController>();
            Clip(bossCat, "Move", 0, "StartAnimation", 2, "EndAnimation");
        });

        // Every close-up is tagged-hide and starts with ButtonBatsu. For example, Floor becomes
        // prefab "Prefabs/DetailFloor" with Crack2 and Key tagged "Hide".
        Detail<DetailFloorController>("Floor", "Crack1 Crack2- Key-");
        Detail<DetailLampController>("Lamp", "Screw Lamp");
        Detail<DetailStandLeftController>("StandLeft", "Eye Stand Statue1- Statue2-");
        Detail<DetailStandRightController>("StandRight", "Eye Statue1 Statue2-");
        Detail<DetailStatueLeftController>("StatueLeft", "");
        Detail<DetailStatueRightController>("StatueRight", "");
        Detail<DetailPictureCrowController>("PictureCrow", "BeforeObject Crow1 Plate Screw Knife AfterObject-");
        Detail<DetailPictureOctopusController>("PictureOctopus", "BeforeObject Octopus1 AfterObject-");
        Detail<DetailPictureGrandMotherController>("PictureGrandmother", "BeforeObject Mother1 AfterObject-");
        Detail<DetailPictureDoorController>("PictureDoor", "Base Stairs-");
        Detail<DetailDropPlateController>("DropPlate", "Plate1 Plate2-");
        Detail<DetailSofaController>("Sofa", "");
        Detail<DetailWallQuestController>("WallQuest", Numbered("Panel_{0}#", 6) + "ButtonOK");
        Detail<DetailPictureBatController>("PictureBat", "");
        // BoxCloseObject holds three panels, three buttons and ButtonOK. BoxOpenObject is tagged
        // "Hide" and holds six untagged children.
        Detail<DetailWoodBoxQuestController>("WoodBoxQuest", "BoxCloseObject(" + Numbered("Panel_{0}#", 3) + Numbered("Button_{0}#", 3)
            + "ButtonOK) BoxOpenObject-(Sword Cork1 Cork2 InnerLid Bat- Light-)");
        Detail<DetailBookShelfQuestController>("BookShelfQuest", "UseBookCollider Book_1# Book_2# Book_3-# Book_4#", detail =>
        {
            // Runs after Layout, so it repositions all four books, Book_3 included, to y = -35.
            for (int i = 1; i <= 4; i++) Child(detail, "Book_" + i).transform.localPosition = new Vector3(0, -35, 0);
        });
        Detail<DetailBedBatController>("BedBat", "");
        Detail<DetailSafeQuestController>("SafeQuest", "DetailBackground " + Numbered("Button_{0}#", 4), detail =>
        {
            // All four safe buttons get a ButtonAction with actionType 1.
            for (int i = 1; i <= 4; i++) Child(detail, "Button_" + i).AddComponent<ButtonAction>().actionType = 1;
        });
        Detail<DetailCaseQuestController>("CaseQuest", Numbered("Panel_{0}#", 4) + "ButtonOK");
        Detail<DetailWallHoleController>("WallHole", "Vase Rose1- Rose2- VaseFront- Still-~");
        Detail<DetailDiaryController>("Diary", "FrontPage InPageObject- Page# ButtonRight");
        Detail<DetailSmallBoxQuestController>("SmallBoxQuest", Numbered("Panel_{0}#", 4) + "ButtonOK");
        Detail<DetailMagicSquareController>("MagicSquare", "");
    }

    /// <summary>
    /// finish runs on the finished root after T has been attached, so its extra components and
    /// settings come after T.
    /// </summary>
    static void Prefab<T>(string name, string spec, bool hideByTag = false, Action<GameObject> finish = null) where T : Component
    {
        Engine.prefabs["Prefabs/" + name] = () =>
        {
            var root = Layout<T>(name, spec, hideByTag);
            if (finish != null) finish(root);
            return root;
        };
    }

    /// <summary>A close-up: its close button, and objects shown by flag tagged "Hide".</summary>
    static void Detail<T>(string name, string spec, Action<GameObject> finish = null) where T : Component
    {
        // The "Detail" prefix matches the path GameManager.ShowDetail loads.
        Prefab<T>("Detail" + name, "ButtonBatsu " + spec, true, finish);
    }

    /// <summary>
    /// A root object holding T, with the objects of spec under it: names split by spaces; after a name "-"
    /// starts it hidden (tagged "Hide" where the layout hides by tag, else inactive), "#" gives it a
    /// SpriteRenderer, "~" one at alpha 0, "@" an Image, "$" a text; "( )" hold the children of the name before.
    /// </summary>
    static GameObject Layout<T>(string name, string spec, bool hideByTag = false) where T : Component
    {
        // The stack holds the current parent. "(" makes the last added object the parent, and ")"
        // goes back one level.
        var root = new GameObject(name);
        var parents = new Stack<Transform>();
        parents.Push(root.transform);
        var last = root.transform;
        // Padding the parentheses with spaces lets "TextArea-(TapText$)" split into TextArea-, (,
        // TapText$, ). TapText lands under TextArea, and the next token returns to the root.
        foreach (var token in spec.Replace("(", " ( ").Replace(")", " ) ").Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (token == "(") parents.Push(last);
            else if (token == ")") parents.Pop();
            else last = Add(parents.Peek(), token, hideByTag);
        }
        // T is added only after the whole tree exists, so lookups it makes find every child.
        root.AddComponent<T>();
        return root;
    }

    static Transform Add(Transform parent, string token, bool hideByTag)
    {
        // Only trailing markers are stripped: "Statue-#" is named "Statue", so markers must follow
        // the name.
        var gameObject = new GameObject(token.TrimEnd('-', '#', '~', '@', '$'));
        gameObject.transform.parent = parent;
        if (token.Contains('#')) gameObject.AddComponent<SpriteRenderer>();
        if (token.Contains('~')) gameObject.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        if (token.Contains('@')) gameObject.AddComponent<Image>();
        if (token.Contains('$')) gameObject.AddComponent<TextMeshProUGUI>();
        // Under hideByTag the object stays active and only carries the tag; otherwise it is
        // deactivated at once.
        if (token.Contains('-') && hideByTag) gameObject.tag = "Hide";
        else if (token.Contains('-')) gameObject.SetActive(false);
        return gameObject.transform;
    }

    static string Numbered(string format, int count)
    {
        // Each entry keeps a trailing space, so "Panel_{0}#" with 3 gives "Panel_1# Panel_2#
        // Panel_3# ", which joins cleanly with the text after it.
        return string.Concat(Enumerable.Range(1, count).Select(i => string.Format(format, i) + " "));
    }

    static GameObject Child(GameObject root, string name)
    {
        // Searches inactive objects too, and First throws if no object has that name.
        return root.transform.GetComponentsInChildren<Transform>(true).First(child => child.gameObject.name == name).gameObject;
    }

    /// <summary>An animator clip: pairs of seconds from its start and the method that its event sends.</summary>
    static Animator Clip(GameObject gameObject, string trigger, params object[] events)
    {
        // Reusing an existing Animator lets several clips, such as MoveUp and MoveDown, sit on one
        // object.
        var animator = gameObject.GetComponent<Animator>() ?? gameObject.AddComponent<Animator>();
        // Integer division pairs the arguments, so (0, "StartAnimation", 2, "EndAnimation") gives
        // two entries, {0: StartAnimation} and {2: EndAnimation}.
        animator.clips[trigger] = Enumerable.Range(0, events.Length / 2)
            .Select(i => new KeyValuePair<float, string>(Convert.ToSingle(events[2 * i]), (string)events[2 * i + 1])).ToArray();
        return animator;
    }
}
