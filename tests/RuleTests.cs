/*
 * Checks the game rules in groups: which ending is chosen, how inventory slots fill, the timer
 * display, where the popup goes, the mood faces and what happens when time runs out. Most tests
 * load scene 1 through Play.Load, drive frames with Engine.Frame and read results back through
 * Find or the Animator integer "state". The rules keep state in static fields such as
 * Inventory.slotId, HumorVariables.humor, Timer.totalTime and GameManagement.victory, so tests set
 * these directly and run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>As regras em que os trabalhos se apoiam, casos parecidos juntos.</summary>
public class RuleTests
{
    [Fact]
    public void SceneEvaluateChecksEachEndingInOrder()
    {
        // Each row holds victory, five slot ids with -1 for empty, humor and the expected ending,
        // so a lost game expects 0 whatever the slots hold.
        var cases = new (bool victory, int[] slots, float humor, int ending)[]
        {
            (false, new[] { 13, 14, 1, 2, -1 }, 100, 0),
            (true, new[] { 13, 15, 1, 2, -1 }, 100, 5),
            (true, new[] { 1, 3, 4, 5, -1 }, 75, 1),
            (true, new[] { 1, 3, -1, -1, -1 }, 74, 6),
            (true, new[] { 5, 6, 7, 8, -1 }, 75, 2),
            (true, new[] { 8, 9, 10, 11, -1 }, 25, 3),
            (true, new[] { 8, 9, -1, -1, -1 }, 26, 6),
            (true, new[] { 10, 12, -1, -1, -1 }, 0, 4),
            (true, new[] { 13, 1, 4, 7, 10 }, 50, 6),
        };
        foreach (var (victory, slots, humor, ending) in cases)
        {
            // SceneEvaluate reads only these statics here, which is why a bare FinalManagement
            // outside any scene is enough.
            GameManagement.victory = victory;
            Inventory.slotId = slots;
            HumorVariables.humor = humor;
            Assert.Equal(ending, new FinalManagement().SceneEvaluate());
        }
    }

    [Fact]
    public void GetItemFillsFirstEmptySlotThenDropsTheOldest()
    {
        Load(1);
        var inventory = Find("INVENTORY").GetComponent<Inventory>();
        // Slot 2 is filled in advance, so item 1 takes slot 0 and the later items must skip slot
        // 2.
        Inventory.slotId[2] = 9;
        inventory.GetItem(1);
        Assert.Equal(new[] { 1, -1, 9, -1, -1 }, Inventory.slotId);
        foreach (var id in new[] { 2, 3, 4 })
        {
            inventory.GetItem(id);
        }
        Assert.Equal(new[] { 1, 2, 9, 3, 4 }, Inventory.slotId);
        // All five slots are full, so [1,2,9,3,4] drops the oldest entry at index 0, shifts the
        // rest left and puts 5 at the end.
        inventory.GetItem(5);
        Assert.Equal(new[] { 2, 9, 3, 4, 5 }, Inventory.slotId);
        Assert.Equal("icone5", Find("SLOT4").GetComponent<UnityEngine.UI.Image>().sprite.name);
    }

    [Fact]
    public void TimerShowsTwoDigitUnitsColoursStatesAndAlertsByTimeLeft()
    {
        Load(1);
        var timer = Find("TIMER").GetComponent<Timer>();
        // One frame counts 46 down to 45 before the display updates, and every unit is shown with
        // two digits.
        Timer.totalTime = 216000 * 3 + 3600 * 4 + 60 * 5 + 46;
        Engine.Frame();
        Assert.Equal(new[] { "45", "05", "04", "03" }, new[] { "SEGUNDOS", "MINUTOS", "HORAS", "DIAS" }.Select(n => Find(n).GetComponent<TextMesh>().text));
        // The timer is state 0 above 1200, state 1 at 1200, state 2 at 600 and state 3 at 1, each
        // with its own colour.
        foreach (var (time, state, colour) in new[] { (1201, 0, new Color(0.3f, 1, 0.3f, 1)), (1200, 1, new Color(1, 1, 0.3f, 1)), (600, 2, new Color(1, 0.6f, 0.3f, 1)), (1, 3, new Color(1, 0.3f, 0.3f, 1)) })
        {
            Timer.totalTime = time;
            Engine.Frame();
            Assert.Equal(state, State("TIMER"));
            Assert.Equal(colour, Find("DIAS").GetComponent<TextMesh>().color);
        }
        // 600 still gives the first alert and 599 gives the second; the spawned clones are found
        // by name.
        foreach (var (time, alert) in new[] { (600, "ALERTA0(Clone)"), (599, "ALERTA1(Clone)"), (0, "ALERTA2(Clone)") })
        {
            Timer.totalTime = time;
            timer.playAlert();
            Assert.NotNull(Find(alert));
        }
        Timer.totalTime = 100;
        timer.itemTimer(1);
        Assert.Equal(0, Timer.totalTime);
    }

    [Fact]
    public void PopupMoveKeepsTheBoxInsideTheScreen()
    {
        Load(1);
        var writeText = Find("TEXT1").GetComponent<WriteText>();
        // A mouse at (10,10) moves the box to (210,85), so it is pushed 200 and 75 inward. The
        // values are compared as formatted strings.
        foreach (var (x, y, position) in new[] { (10f, 10f, "(210, 85, 0)"), (1910f, 1075f, "(1710, 1000, 0)"), (960f, 540f, "(960, 540, 0)") })
        {
            Input.mousePosition = new Vector3(x, y, 0);
            writeText.PopupMove();
            Assert.Equal(position, Find("TEXT1").transform.position.ToString());
        }
    }

    [Fact]
    public void MoodPicksFaceByThresholdAndHumorStaysWithinZeroAndHundred()
    {
        Load(1);
        var humorVariables = Find("BARRA_HUMOR").GetComponent<HumorVariables>();
        // 25 still shows face 4, and anything below it, such as 24.9, shows face 5.
        foreach (var (humor, state) in new[] { (100f, 1), (75f, 2), (50f, 3), (25f, 4), (24.9f, 5) })
        {
            HumorVariables.humor = humor;
            humorVariables.moodChange();
            Assert.Equal(state, State("ROSTO"));
            Assert.Equal(state, State("RETRATO"));
        }
        // The humor is only clamped when a frame runs.
        HumorVariables.humor = 150;
        Engine.Frame();
        Assert.Equal(100, HumorVariables.humor);
        HumorVariables.humor = -20;
        Engine.Frame();
        Assert.Equal(0, HumorVariables.humor);
    }

    [Fact]
    public void TimeOverLeavesThroughAnOpenDoorFailsAClosedOneAndIgnoresAUsedOne()
    {
        Load(1);
        var gameManagement = Find("GAMEMANAGER").GetComponent<GameManagement>();
        var door = Find("SAÍDA").GetComponent<Animator>();
        // With the door in state 1, TimeOver moves it to 2 and wins. A second call leaves victory
        // unchanged.
        door.SetInteger("state", 1);
        gameManagement.TimeOver();
        Assert.Equal(2, door.GetInteger("state"));
        Assert.True(GameManagement.victory);
        gameManagement.TimeOver();
        Assert.True(GameManagement.victory);
        // Reloading resets the door. Victory is preset to true so the closed-door case must clear
        // it.
        Load(1);
        GameManagement.victory = true;
        Find("GAMEMANAGER").GetComponent<GameManagement>().TimeOver();
        Assert.False(GameManagement.victory);
        Engine.Run(4);
        Assert.Equal("Final", Scene);
    }
}
