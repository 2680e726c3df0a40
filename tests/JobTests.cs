/*
 * Each test loads a scene through the statically imported Play helpers and drives input and time
 * through Engine. It then checks animator values, recorded sounds, object positions and the game's
 * static fields. Time moves in fixed 0.02 s frames, so a deadline is checked just before and just
 * after it falls. Static fields outlive a scene load, so some tests set or reset them first.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Um teste curto para cada trabalho de ../shared/jobs.md.</summary>
public class JobTests
{
    [Fact]
    public void MenuOpensOnStartPageAndCreditsChangePages()
    {
        Load(0);
        Assert.Equal(1, State("CANVAS"));
        Click("CREDITOS");
        Assert.Equal(2, State("CANVAS"));
        Click("VOLTAR");
        Assert.Equal(1, State("CANVAS"));
    }

    [Fact]
    public void PlayFadesThenLoadsTheRoomOneSecondLater()
    {
        Load(0);
        Click("JOGAR");
        Assert.Equal(1, State("OVERLAY"));
        // Click runs two frames; then 0.9 s is 45 frames and 0.2 s is ten more, so the one-second
        // (50-frame) delay expires between the two checks.
        Engine.Run(0.9f);
        Assert.Equal("Menu", Scene);
        Engine.Run(0.2f);
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void QuitFadesThenQuitsOneSecondLater()
    {
        Load(0);
        Click("SAIR");
        Assert.Equal(1, State("OVERLAY"));
        Engine.Run(0.9f);
        Assert.False(Engine.quit);
        Engine.Run(0.2f);
        Assert.True(Engine.quit);
        // Engine.quit is static and would otherwise stop whatever reads it next.
        Engine.quit = false;
    }

    [Fact]
    public void ButtonSoundPlaysOnItsOwnSource()
    {
        Load(0);
        Click("SOM");
        Assert.Equal(new[] { "botao" }, Played("SOM"));
    }

    [Fact]
    public void CameraRotateCirclesItsFocalPoint()
    {
        Load(0);
        Engine.Run(1);
        var position = Find("CAMERA_MENU").transform.position;
        // After 50 frames the camera has moved from (0, 0, -10) to an x between 4.5 and 5 while
        // keeping its distance of 10 from the focus at the origin.
        Assert.InRange(position.x, 4.5f, 5f);
        Assert.InRange(MathF.Sqrt(position.x * position.x + position.z * position.z), 9.95f, 10.05f);
    }

    [Fact]
    public void ItemsLaidOutOnePerSpawnKeyOnceThreeSpecialsDistinctNormals()
    {
        // Item placement draws from an unseeded random generator, so the layout is checked over 30
        // loads.
        for (int run = 0; run < 30; run++)
        {
            Load(1);
            var items = Engine.Objects.Where(o => o.GetComponent<ItemClick>() != null).ToList();
            // Parsing the number after "Spawn" sorts Spawn10 after Spawn9; the list must be
            // exactly Spawn0 to Spawn14, one item each.
            Assert.Equal(Enumerable.Range(0, 15).Select(i => "Spawn" + i), items.Select(o => o.transform.parent.name).OrderBy(n => int.Parse(n.Substring(5))));
            // Positions are compared through Vector3.ToString, which rounds to two decimals.
            Assert.All(items, o => Assert.Equal(o.transform.parent.position.ToString(), o.transform.position.ToString()));
            var ids = items.Select(o => o.GetComponent<ItemClick>().itemId).ToList();
            Assert.Single(ids, 0);
            // One key, three of ids 16 to 19 and eleven distinct ids from 1 to 15 fill the 15
            // spawns.
            Assert.Equal(3, ids.Count(id => id >= 16 && id <= 19));
            var normal = ids.Where(id => id >= 1 && id <= 15).ToList();
            Assert.Equal(11, normal.Distinct().Count());
        }
    }

    [Fact]
    public void ItemHoverSetsStateOneThenZero()
    {
        Load(1);
        var item = Item(1);
        Engine.Enter(item);
        Assert.Equal(1, item.GetComponent<Animator>().GetInteger("state"));
        Engine.Exit(item);
        Assert.Equal(0, item.GetComponent<Animator>().GetInteger("state"));
    }

    [Fact]
    public void ItemCollectOnlyOnceIntoInventoryWithMoodAndPopup()
    {
        Load(1);
        var item = Item(1);
        Engine.Click(item);
        Assert.True(Find("TEXT1").GetComponent<Animator>().GetBool("on"));
        // The second click must change nothing: one collect sound, the collider off so later
        // pointer events are dropped, and only slot 0 filled, with icone1 at full alpha.
        Engine.Click(item);
        Assert.Equal(new[] { "coleta" }, Played("AUDIOSOURCE"));
        Assert.False(item.GetComponent<Collider2D>().enabled);
        Assert.Equal(2, item.GetComponent<Animator>().GetInteger("state"));
        // humorChange[1] is 15, so 65 means the item counted only once.
        Assert.Equal(65, HumorVariables.humor);
        Assert.Equal(3, State("ROSTO"));
        Assert.Equal(3, State("RETRATO"));
        Assert.Equal(new[] { 1, -1, -1, -1, -1 }, Inventory.slotId);
        Assert.Equal("icone1", Find("SLOT0").GetComponent<Image>().sprite.name);
        Assert.Equal(1, Find("SLOT0").GetComponent<Image>().color.a);
        Assert.Equal(0, Find("SLOT1").GetComponent<Image>().color.a);
    }

    [Fact]
    public void KeyOpensAccessThenDoorOneSecondLater()
    {
        Load(1);
        Engine.Click(Item(0));
        Assert.Equal(1, State("ACESSO"));
        Assert.Equal(0, State("SAÍDA"));
        // Run(1) is 50 frames; by then the door is open, and the key was not stored in the
        // inventory.
        Engine.Run(1);
        Assert.Equal(1, State("SAÍDA"));
        Assert.Equal(new[] { -1, -1, -1, -1, -1 }, Inventory.slotId);
    }

    [Fact]
    public void ClockItemsAddAndTakeTimeWithTheirEffects()
    {
        Load(1);
        var (more, less) = (Item(16), Item(17));
        // Setting the static total makes the expected sums independent of how long the room has
        // run; the effects appear as "(Clone)" copies of their prefabs.
        Timer.totalTime = 1000;
        Engine.Click(more);
        Assert.Equal(1599, Timer.totalTime);
        Assert.NotNull(Find("TEMPO_MAIS(Clone)"));
        Engine.Click(less);
        Assert.Equal(1299, Timer.totalTime);
        Assert.NotNull(Find("TEMPO_MENOS(Clone)"));
    }

    [Fact]
    public void OutageTurnsLampsOffThenBackOn()
    {
        Load(1);
        Engine.Click(Item(18));
        Engine.Frame();
        Assert.True(Find("LAMPADA1").GetComponent<Animator>().GetBool("off"));
        Assert.True(Find("LAMPADA2").GetComponent<Animator>().GetBool("off"));
        Assert.Contains("energia", Played("AUDIOSOURCE"));
        // Ten seconds is 500 frames, and by then the lamps must be back on.
        Engine.Run(10);
        Assert.False(Find("LAMPADA1").GetComponent<Animator>().GetBool("off"));
        Assert.False(Find("LAMPADA2").GetComponent<Animator>().GetBool("off"));
    }

    [Fact]
    public void VisorPutsAnAuraOnEveryItemInTheRoom()
    {
        Load(1);
        var item = Item(19);
        // Positions are taken before the click; FindGameObjectsWithTag reads only scene objects,
        // so prefabs are not among the expected positions.
        var positions = GameObject.FindGameObjectsWithTag("Item").Select(o => o.transform.position.ToString()).OrderBy(p => p);
        Engine.Click(item);
        Assert.Equal(positions, Engine.Objects.Where(o => o.name == "AURA(Clone)").Select(o => o.transform.position.ToString()).OrderBy(p => p));
    }

    [Fact]
    public void ItemDestroySpawnsClickEffectAndLeaves()
    {
        Load(1);
        var item = Item(2);
        item.GetComponent<ItemClick>().Destroy();
        // A destruction with no delay falls due at once, and Engine removes it at the end of the
        // next frame.
        Engine.Frame();
        Assert.DoesNotContain(item, Engine.Objects);
        Assert.Equal(item.transform.position.ToString(), Find("CLIQUE(Clone)").transform.position.ToString());
    }

    [Fact]
    public void TimedSelfDestructRemovesEffectAfterItsDelay()
    {
        Load(1);
        Find("TIMER").GetComponent<Timer>().playAlert();
        // Frames(1) is 50; Run(0.98f) is 49 frames and Run(0.04f) two more, so the one-second
        // delay falls between the checks.
        Engine.Run(0.98f);
        Assert.NotNull(Find("ALERTA0(Clone)"));
        Engine.Run(0.04f);
        Assert.Null(Find("ALERTA0(Clone)"));
    }

    [Fact]
    public void MoodBarMovesOneHundredthAStepTowardHumor()
    {
        Load(1);
        Engine.Click(Item(1));
        Engine.Run(0.1f);
        // After 0.1 s the bar is at 0.56, on its way from 0.5 toward 0.65; another 50 frames let
        // it reach 0.65 and hold there.
        Assert.Equal(0.56f, Find("BARRA").transform.localScale.y, 3);
        Engine.Run(1);
        Assert.Equal(0.65f, Find("BARRA").transform.localScale.y, 3);
    }

    [Fact]
    public void PopupTypesAtCursorPausesTimerAndNextPressClosesIt()
    {
        Load(1);
        // A cursor near the top-right corner of the stub's 1920 by 1080 screen.
        Input.mousePosition = new Vector3(1900, 1070, 0);
        Engine.Click(Item(3));
        Engine.Run(0.1f);
        var text = Find("TEXT1").GetComponent<Text>().text;
        // Seven characters have been typed, with seven neutral ticks, one per character.
        Assert.Equal("Argh! U", text);
        Assert.Equal(7, Played("TEXT1").Count(clip => clip.StartsWith("tick_neutro")));
        Assert.Equal("(1700, 995, 0)", Find("TEXT1").transform.position.ToString());
        Assert.True(Timer.pause);
        Click("BONECA");
        Assert.False(Timer.pause);
        Assert.False(Find("TEXT1").GetComponent<Animator>().GetBool("on"));
        // An id outside 0 to 19 is expected to produce the line asserted below, typed in full
        // within 2 s.
        Find("TEXT1").GetComponent<WriteText>().Write(99, Find("TEXT1"));
        Engine.Run(2);
        Assert.Equal("Hmm... Encontrei um item, mas não sei o que é!", Find("TEXT1").GetComponent<Text>().text);
    }

    [Fact]
    public void TimerCountsDownAStepAndEndsTheDayAtZero()
    {
        Load(1);
        Timer.totalTime = 62;
        // With 62 steps left, one frame shows 01 seconds and 01 minutes, that is 61. Run(1.22f) is
        // 61 frames and brings the seconds to 00; 4 s more end the day in the Final scene without
        // victory.
        Engine.Frame();
        Assert.Equal(new[] { "01", "01", "00", "00" }, new[] { "SEGUNDOS", "MINUTOS", "HORAS", "DIAS" }.Select(n => Find(n).GetComponent<TextMesh>().text));
        Engine.Run(1.22f);
        Assert.Equal("00", Find("SEGUNDOS").GetComponent<TextMesh>().text);
        Engine.Run(4);
        Assert.Equal("Final", Scene);
        Assert.False(GameManagement.victory);
    }

    [Fact]
    public void PropsToggleWithSoundAndHoverParticles()
    {
        Load(1);
        Click("LUMINARIA");
        // A prop click toggles its animator state between 1 and 0 and plays the prop's sound on
        // the room's shared source.
        Assert.Equal(1, State("LUMINARIA"));
        Assert.Equal(new[] { "interruptor" }, Played("AUDIOSOURCE"));
        Click("LUMINARIA");
        Assert.Equal(0, State("LUMINARIA"));
        Engine.Enter(Find("LUMINARIA"));
        Assert.True(Find("LUMINARIA").GetComponent<ParticleSystem>().emission.enabled);
        Engine.Exit(Find("LUMINARIA"));
        Assert.False(Find("LUMINARIA").GetComponent<ParticleSystem>().emission.enabled);
    }

    [Fact]
    public void LeavingThroughTheOpenDoorWinsAndLoadsTheEnding()
    {
        Load(1);
        Engine.Click(Item(0));
        Engine.Run(1);
        Click("SAÍDA");
        Assert.Equal(2, State("SAÍDA"));
        Assert.True(GameManagement.victory);
        // After Run(1.9f), 95 frames, the overlay is still 0; five frames later it is 2, and the
        // ending loads within 2 s more.
        Engine.Run(1.9f);
        Assert.Equal(0, State("OVERLAY"));
        Engine.Run(0.1f);
        Assert.Equal(2, State("OVERLAY"));
        Engine.Run(2);
        Assert.Equal("Final", Scene);
    }

    [Fact]
    public void CameraFollowsTargetZoomedThenReturnsToTable()
    {
        Load(1);
        var camera = Find("Main Camera").GetComponent<Camera>();
        // The static follow fields are set directly. The camera at (0, 0, -10) aimed at PLACA (3,
        // 1, 0) looks along (3, 1, 10) with size 3, then returns to size 9 and (0, 0, 1).
        CameraFollow.cameraTarget = Find("PLACA").transform;
        CameraFollow.cameraFollowing = true;
        Engine.Frame();
        Assert.Equal(3, camera.orthographicSize);
        Assert.Equal((new Vector3(3, 1, 10)).normalized.ToString(), camera.transform.forward.ToString());
        CameraFollow.cameraFollowing = false;
        Engine.Frame();
        Assert.Equal(9, camera.orthographicSize);
        Assert.Equal("(0, 0, 1)", camera.transform.forward.ToString());
    }

    [Fact]
    public void BillboardFacesTheMainCamera()
    {
        Load(1);
        // The expected forward points from the billboard at (3, 1, 0) toward the camera at (0, 0,
        // -10).
        Assert.Equal((new Vector3(-3, -1, -10)).normalized.ToString(), Find("PLACA").transform.forward.ToString());
    }

    [Fact]
    public void AnimationClipPlaysOnTheSharedSource()
    {
        Load(1);
        Find("BONECA").GetComponent<AnimationAdditionals>().playClip(Scenes.Clip("boneca_golpe"));
        // A null clip is dropped by PlayOneShot, so only one sound is recorded.
        Find("BONECA").GetComponent<AnimationAdditionals>().playClip(null);
        Assert.Equal(new[] { "boneca_golpe" }, Played("AUDIOSOURCE"));
    }

    [Fact]
    public void EndingShowsItsTitleImageTextCountAndSongAndUnlocksLast()
    {
        // endingUnlocked persists between loads, so each new ending lowers the locked count by
        // one: 6, then 5, then 4.
        FinalManagement.endingUnlocked = new bool[7];
        GameManagement.victory = true;
        HumorVariables.humor = 80;
        Inventory.slotId = new[] { 1, 2, -1, -1, -1 };
        Load(2);
        Assert.Equal("Um Encontro Romântico!", Find("TITULO").GetComponent<Text>().text);
        Assert.Equal("final1", Find("IMAGEM").GetComponent<Image>().sprite.name);
        Assert.Equal("6", Find("FINAIS_BLOQUEADOS").GetComponent<Text>().text);
        Assert.Equal(new[] { "musica_feliz" }, Played("MUSICA"));
        Engine.Frame();
        // One frame in, two characters of the text have been typed.
        Assert.Equal("Co", Find("TEXTO").GetComponent<Text>().text);
        Assert.All(Played("FINALMANAGER"), clip => Assert.StartsWith("tick_bom", clip));
        GameManagement.victory = false;
        Load(2);
        Assert.Equal("5", Find("FINAIS_BLOQUEADOS").GetComponent<Text>().text);
        Assert.Equal(new[] { "musica_comum" }, Played("MUSICA"));
        Assert.StartsWith("tick_neutro", Played("FINALMANAGER")[0]);
        GameManagement.victory = true;
        HumorVariables.humor = 10;
        // Items 7 and 8 both carry -15 in humorChange, and with humor 10 this victory is expected
        // to play musica_triste.
        Inventory.slotId = new[] { 7, 8, -1, -1, -1 };
        Load(2);
        Assert.Equal("4", Find("FINAIS_BLOQUEADOS").GetComponent<Text>().text);
        Assert.Equal(new[] { "musica_triste" }, Played("MUSICA"));
        Assert.StartsWith("tick_ruim", Played("FINALMANAGER")[0]);
    }
}
