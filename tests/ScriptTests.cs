/*
 * Tests drive the handlers, RCCCarChange, MapPoint and MidPoint through Engine.Frame and check
 * text, active flags, animator bools and positions. Each test starts from LoadScene because
 * objects, pending Invokes and started behaviours persist between tests otherwise. Level writes
 * the prefs, resets the scene and fills the handler's unset references, returning it as dynamic so
 * one test body serves both handler types. Time advances only through Frame, so each assertion is
 * tied to an exact amount of game time.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    static dynamic Level(Type handler, int level, int freeMode)
    {
        PlayerPrefs.SetInt("SelectedLevel", level);
        PlayerPrefs.SetInt("FreeMode", freeMode);
        Engine.LoadScene();
        var behaviour = (MonoBehaviour)new GameObject().AddComponent(handler);
        // Fill gives every null public GameObject, Animator and Text field a new object, so the
        // handler's references are never null.
        Engine.Fill(behaviour);
        return behaviour;
    }

    /// <summary>
    /// For delay 2 the first two frames reach exactly 2.0 s and the text must still be "old"; the
    /// last frame reaches 2.5 s, by which the new text shows and Objective is inactive. Levels 9
    /// and 7 expect the text left as "old".
    /// </summary>
    [Theory]
    [InlineData(typeof(TaskHandler), 2f, 3, "Now Unload Dump Truck ")]
    [InlineData(typeof(TaskHandler), 2f, 9, "old")]
    [InlineData(typeof(TaskHandler1), 6f, 5, "Pick Bob from Taxi Stand")]
    [InlineData(typeof(TaskHandler1), 6f, 7, "old")]
    public void ObjectiveShowsAfterTheDelay(Type handler, float delay, int level, string text)
    {
        var h = Level(handler, level, 0);
        h.PickText.text = "old";
        Engine.Frame(0.5f);
        Engine.Frame(delay - 0.5f);
        Assert.Equal("old", (string)h.PickText.text);
        Assert.True((bool)h.Objective.activeSelf);
        Engine.Frame(0.5f);
        Assert.Equal(text, (string)h.PickText.text);
        Assert.False((bool)h.Objective.activeSelf);
    }

    [Fact]
    public void FreeModeChoosesVehicleZero()
    {
        TaskHandler h = Level(typeof(TaskHandler), 3, 1);
        var changer = new GameObject().AddComponent<RCCCarChange>();
        changer.Vehicles = new[] { new GameObject(), new GameObject() };
        changer.Vehicles[0].SetActive(false);
        // Replaces the object Fill gave rccCarChange before the first frame, so Start sees this
        // changer.
        h.rccCarChange = changer.gameObject;
        // carControls starts off so the test can see the first frame turn it on.
        h.carControls.SetActive(false);
        Engine.Frame(0.1f);
        Assert.True(changer.Vehicles[0].activeSelf);
        Assert.False(changer.Vehicles[1].activeSelf);
        Assert.True(h.carControls.activeSelf);
        Assert.False(h.jetControls.activeSelf);
        Assert.False(h.Map.activeSelf);
        Assert.Equal("Enjoy Driving In The City.", h.PickText.text);
        // Two more seconds check that free mode's text is not replaced later.
        Engine.Frame(2f);
        Assert.False(h.Objective.activeSelf);
        Assert.Equal("Enjoy Driving In The City.", h.PickText.text);
    }

    [Theory]
    [InlineData(typeof(TaskHandler))]
    [InlineData(typeof(TaskHandler1))]
    public void ButtonsSetTheAnimatorsAndEachFrameKeepsTheButtonsInStep(Type handler)
    {
        var h = Level(handler, 9, 0);
        Engine.Frame(0.1f);
        AssertCloseButtonsShown(h, true);

        // A press sets the animator bools at once, but the buttons change only after a frame's
        // Update.
        h.CloseButton();
        Assert.True((bool)h.BG.GetBool("Exit"));
        Assert.False((bool)h.BG.GetBool("Help"));
        Engine.Frame(0.1f);
        AssertCloseButtonsShown(h, false);

        // The end panel's Exit still holds, so the task panel's help leaves the close buttons hidden.
        h.TaskAnimHelpBtn();
        Assert.True((bool)h.TaskAnimBG.GetBool("Help"));
        Assert.False((bool)h.TaskAnimBG.GetBool("Exit"));
        Engine.Frame(0.1f);
        AssertCloseButtonsShown(h, false);

        h.HelpBtn();
        Assert.True((bool)h.BG.GetBool("Help"));
        Assert.False((bool)h.BG.GetBool("Exit"));
        Engine.Frame(0.1f);
        AssertCloseButtonsShown(h, true);

        h.TaskAnimCloseButton();
        Assert.True((bool)h.TaskAnimBG.GetBool("Exit"));
        Assert.False((bool)h.TaskAnimBG.GetBool("Help"));
        Engine.Frame(0.1f);
        AssertCloseButtonsShown(h, false);
    }

    /// <summary>
    /// Close buttons and help buttons are always expected in opposite states.
    /// </summary>
    static void AssertCloseButtonsShown(dynamic h, bool shown)
    {
        Assert.Equal(shown, (bool)h.exitBtn.activeSelf);
        Assert.Equal(shown, (bool)h.TaskAnimExitBtn.activeSelf);
        Assert.Equal(!shown, (bool)h.Helpbtn.activeSelf);
        Assert.Equal(!shown, (bool)h.TaskAnimHelpbtn.activeSelf);
    }

    /// <summary>
    /// Player at (2, 0, 4) and icon at (10, 0, -2) give (6, 0, 1); after the move to (4, 2, 0) it
    /// is (7, 1, -1).
    /// </summary>
    [Fact]
    public void MidPointFollowsThePlayerAndHidesWithTheIcon()
    {
        Engine.LoadScene();
        var player = new GameObject { tag = "Player" };
        player.transform.position = new Vector3(2, 0, 4);
        var icon = new GameObject();
        icon.transform.position = new Vector3(10, 0, -2);
        var prefab = new GameObject();
        prefab.AddComponent<MidPoint>();
        var mapPoint = icon.AddComponent<MapPoint>();
        mapPoint.MapPointMidPoint = prefab;
        Engine.Frame(0.1f);
        var marker = mapPoint.MapPointMidPointInstance;
        Assert.Equal(new Vector3(6, 0, 1), marker.transform.position);

        player.transform.position = new Vector3(4, 2, 0);
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(7, 1, -1), marker.transform.position);

        // No frame runs between these lines, so the marker must follow through the OnDisable and
        // OnEnable calls that SetActive makes, not through Update.
        icon.SetActive(false);
        Assert.False(marker.activeSelf);
        icon.SetActive(true);
        Assert.True(marker.activeSelf);
    }

    [Fact]
    public void MapPointWithoutAPrefabMakesNoMarker()
    {
        // MapPointMidPoint is left null, so there is no prefab to copy.
        Engine.LoadScene();
        var mapPoint = new GameObject().AddComponent<MapPoint>();
        Engine.Frame(0.1f);
        Assert.Null(mapPoint.MapPointMidPointInstance);
    }
}
