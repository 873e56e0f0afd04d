/*
 * Checks three pieces the rooms build on, each test starting from Engine.Reset: ClickEvent's tap
 * handling and its half-second guard, ObjectController's collection of objects under a root and
 * its hiding by tag, and LayoutController's OnActiveLayout running once per activation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules that every layout rests on: tap events, object lookup, layout activation.</summary>
public class CoreTests
{
    [Fact]
    public void ClickEventReplacesAReSetEventAndIgnoresASecondTapWithinHalfASecondUnlessRepeat()
    {
        Engine.Reset();
        Host.Wait(1);
        var taps = new List<string>();
        var button = new GameObject("Button");
        ClickEvent.SetOnClickEvent(button, () => taps.Add("old"));
        // A second handler on the same object replaces the first, so "old" never appears.
        ClickEvent.SetOnClickEvent(button, () => taps.Add("new"));
        ClickEvent.SetOnPressEvent(button, () => taps.Add("press"));
        // Passing true lets every tap on Panel reach its handler, with no half-second guard.
        ClickEvent.SetOnClickEvent(new GameObject("Panel"), () => taps.Add("panel"), true);

        Host.Tap("Button");
        Host.Tap("Button");
        Host.Tap("Panel");
        Host.Tap("Panel");
        Host.Wait(0.5f);
        Host.Tap("Button");

        // The first Button tap gives press then new; the second, at the same instant, gives only
        // press; both Panel taps give panel; after half a second the guard has lapsed and Button
        // gives press then new again.
        Assert.Equal(new[] { "press", "new", "press", "panel", "panel", "press", "new" }, taps);
    }

    [Fact]
    public void GetAllGameObjectTakesInactiveObjectsIntoANewDictionaryAndHideDictionaryHidesOnlyTagged()
    {
        Engine.Reset();
        var root = new GameObject("Root");
        var inactive = new GameObject("Inactive");
        inactive.transform.parent = root.transform;
        inactive.SetActive(false);
        var tagged = new GameObject("Tagged");
        tagged.transform.parent = inactive.transform;
        tagged.tag = "Hide";

        ObjectController.GetAllGameObject(root);
        var all = ObjectController.ObjectGO;
        // all still holds the three keys of the first call, so this call gives ObjectGO a new
        // dictionary instead of clearing the old one.
        ObjectController.GetAllGameObject(tagged);

        Assert.Equal(new[] { "Root", "Inactive", "Tagged" }, all.Keys);
        Assert.Equal(new[] { "Tagged" }, ObjectController.ObjectGO.Keys);

        ObjectController.GetAllGameObject(root);
        ObjectController.HideDictionary();
        Assert.True(root.activeSelf);
        Assert.False(tagged.activeSelf);
    }

    class CountedLayout : LayoutController
    {
        public int runs;

        public override IEnumerator OnActiveLayout()
        {
            runs++;
            yield return null;
        }
    }

    [Fact]
    public void OnActiveLayoutRunsEachTimeItsObjectBecomesActive()
    {
        Engine.Reset();
        var root = new GameObject("Layout");
        root.SetActive(false);
        var layout = root.AddComponent<CountedLayout>();
        Assert.Equal(0, layout.runs);

        root.SetActive(true);
        root.SetActive(false);
        root.SetActive(true);
        Assert.Equal(2, layout.runs);
    }
}
