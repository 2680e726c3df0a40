/*
 * Builds each of the three scenes in code and registers the builders with the engine by build
 * index; a builder runs when its scene loads and wires the components' fields by hand. Room makes
 * its effects and twenty items as prefabs kept outside the scene, which reach it only as copies.
 * Audio clips are cached by name in one static dictionary shared by all scenes, so the same name
 * always yields the same clip and the console's call command can find it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Monta as três cenas do jogo em código, com as ligações que o inspector do Unity guardaria;
/// sprites e sons são placeholders vazios com nome.
/// </summary>
public static class Scenes
{
    public static readonly int[] startTimer = { 0, 30, 0, 0 }; //30 minutos, 1800 passos de física
    //Mudança de humor por item: 1-6 alegram, 7-12 entristecem, o resto quase não pesa
    public static readonly float[] humorChange = { 0, 15, 15, 15, 15, 15, 15, -15, -15, -15, -15, -15, -15, 5, 5, 5, 10, -10, -10, 10 };
    /// <summary>
    /// Never cleared, so it keeps every clip made in any scene available for lookup by name.
    /// </summary>
    public static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    public static void Register()
    {
        Engine.RegisterScene(0, "Menu", Menu);
        Engine.RegisterScene(1, "Game", Room);
        Engine.RegisterScene(2, "Final", Ending);
    }

    public static AudioClip Clip(string name)
    {
        // TryAdd keeps the first clip made for a name: two calls with "botao" return the same
        // object.
        clips.TryAdd(name, new AudioClip { name = name });
        return clips[name];
    }

    /// <summary>
    /// Appends the index to the name: Clips("tick_bom", 7) gives tick_bom0 to tick_bom6.
    /// </summary>
    static AudioClip[] Clips(string name, int count) => Enumerable.Range(0, count).Select(i => Clip(name + i)).ToArray();

    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static Click_Button NewButton(string name, Animator overlay, Action<Click_Button> onClick)
    {
        var button = Add<Click_Button>(name);
        button.overlayAnimator = overlay;
        // The Button is what Engine.Click reaches through IPointerClickHandler; its onClick hands
        // the Click_Button to the callback, so each button's action is chosen here.
        button.gameObject.AddComponent<Button>().onClick = () => onClick(button);
        return button;
    }

    static void Menu()
    {
        Add<Animator>("CANVAS").gameObject.AddComponent<MenuManagement>();
        var overlay = Add<Animator>("OVERLAY");
        NewButton("JOGAR", overlay, b => b.LoadScene(1));
        NewButton("CREDITOS", overlay, b => b.ChangeMenu(2));
        NewButton("VOLTAR", overlay, b => b.ChangeMenu(1));
        // SOM also carries its own AudioSource, where the button sound is expected to be recorded.
        NewButton("SOM", overlay, b => b.PlayAudio(Clip("botao"))).gameObject.AddComponent<AudioSource>();
        NewButton("SAIR", overlay, b => b.CloseGame());
        var rotate = Add<test_CameraRotate>("CAMERA_MENU");
        rotate.transform.position = new Vector3(0, 0, -10);
        rotate.focal = new GameObject("FOCO").transform;
        rotate.turn = 0.1f;
    }

    static void Prop(string name, Animator animator)
    {
        var prop = animator.gameObject.AddComponent<Click_Prop>();
        prop.animator = animator;
        prop.interactionSFX = Clip(name);
        prop.mouseHoverParticles = animator.gameObject.AddComponent<ParticleSystem>();
        var emission = prop.mouseHoverParticles.emission;
        // Emission starts off; hovering is expected to turn it on and leaving to turn it off.
        emission.enabled = false;
        // The engine looks at this collider only when it is disabled: pointer events to an object
        // with a disabled Collider2D are dropped.
        animator.gameObject.AddComponent<Collider2D>();
    }

    static GameObject Effect(string name)
    {
        var effect = Engine.Prefab(name);
        // The prefab carries a one-second TimedSelfDestruct, and each copy made from it gets its
        // own.
        effect.AddComponent<TimedSelfDestruct>().delay = 1;
        return effect;
    }

    static void Room()
    {
        Add<AudioSource>("AUDIOSOURCE");
        var door = Add<Animator>("SAÍDA");
        Prop("porta", door);
        var gameManagement = Add<GameManagement>("GAMEMANAGER");
        gameManagement.overlay = Add<Animator>("OVERLAY");
        gameManagement.exitAccess = Add<Animator>("ACESSO");
        // The same animator serves as a clickable prop and as GameManagement's exit door.
        gameManagement.exitDoor = door;
        Prop("interruptor", Add<Animator>("LUMINARIA"));

        var humor = Add<HumorVariables>("BARRA_HUMOR");
        humor.moodBar = Add<Image>("BARRA");
        // The bar starts at y 0.5; once humor reaches 65 the tests expect 0.65.
        humor.moodBar.transform.localScale = new Vector3(1, 0.5f, 1);
        humor.animator = Add<Animator>("ROSTO");
        humor.portraitAnimator = Add<Animator>("RETRATO");

        var writeText = Add<WriteText>("TEXT1");
        writeText.animator = writeText.gameObject.AddComponent<Animator>();
        writeText.textBox = writeText.gameObject.AddComponent<Text>();
        writeText.tickAudioSource = writeText.gameObject.AddComponent<AudioSource>();
        writeText.boxTransform = writeText.gameObject.AddComponent<RectTransform>();
        // The popup test's cursor (1900, 1070) and its expected box position (1700, 995) differ by
        // exactly half this size.
        writeText.boxTransform.sizeDelta = new Vector2(400, 150);
        writeText.tickGood = Clips("tick_bom", 7);
        writeText.tickBad = Clips("tick_ruim", 7);
        writeText.tickNeutral = Clips("tick_neutro", 7);

        var inventory = Add<Inventory>("INVENTORY");
        inventory.slotIcon = Enumerable.Range(0, 5).Select(i => Add<Image>("SLOT" + i)).ToArray();
        inventory.itemIcon = Sprites("icone", 20);

        var timer = Add<Timer>("TIMER");
        // A clone, so the Timer can change its copy without touching the shared static array.
        timer.startTimer = (int[])startTimer.Clone();
        // The display order of seconds, minutes, hours and days follows the index order of
        // startTimer.
        timer.timeDisplay = new[] { "SEGUNDOS", "MINUTOS", "HORAS", "DIAS" }.Select(Add<TextMesh>).ToArray();
        timer.animator = timer.gameObject.AddComponent<Animator>();
        timer.timerVFX = new[] { Effect("TEMPO_MAIS"), Effect("TEMPO_MENOS") };
        timer.alertVFX = new[] { Effect("ALERTA0"), Effect("ALERTA1"), Effect("ALERTA2") };

        Add<LightManagement>("LIGHTMANAGER").outtageRecoverSFX = Clip("energia");
        Add<Animator>("LAMPADA1").gameObject.tag = "Lâmpada";
        Add<Animator>("LAMPADA2").gameObject.tag = "Lâmpada";

        for (int i = 0; i < 15; i++)
        {
            // This makes a 5 by 3 grid with points two units apart. x = i % 5 * 2 - 4 runs from -4
            // to 4 and y = i / 5 * 2 - 2 from -2 to 2, so Spawn7 sits at (0, 0).
            new GameObject("Spawn" + i).transform.position = new Vector3(i % 5 * 2 - 4, i / 5 * 2 - 2, 0);
        }
        var distribution = Add<ItemDistribution>("ITEMDISTRIBUTION");
        var clickEffect = Effect("CLIQUE");
        var auraEffect = Effect("AURA");
        // Twenty item prefabs, one for each id from 0 to 19, each stored in distribution.item at
        // its id; they share one click effect and one aura effect.
        for (int i = 0; i < 20; i++)
        {
            var prefab = Engine.Prefab("Item" + i);
            prefab.tag = "Item";
            prefab.AddComponent<Animator>();
            prefab.AddComponent<Collider2D>();
            var item = prefab.AddComponent<ItemClick>();
            item.itemId = i;
            // With humorChange[1] = 15, collecting item 1 is expected to leave humor at 65.
            item.humorChange = humorChange[i];
            item.collectSFX = Clip("coleta");
            item.clickEffect = clickEffect;
            item.auraEffect = auraEffect;
            distribution.item[i] = prefab;
        }

        var camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.orthographicSize = 9;
        camera.gameObject.AddComponent<CameraFollow>().mainCamera = camera;
        // PLACA at (3, 1, 0), with the camera at (0, 0, -10), is expected to face along (-3, -1,
        // -10) normalized.
        Add<Billboard>("PLACA").transform.position = new Vector3(3, 1, 0);
        Add<Animator>("BONECA").gameObject.AddComponent<AnimationAdditionals>();
        // Creating it here puts it in clips before any call command names it.
        Clip("boneca_golpe"); //Som que a animação da boneca passa para playClip
    }

    static void Ending()
    {
        var finalManagement = Add<FinalManagement>("FINALMANAGER");
        // The manager's own AudioSource is where the ending's typing ticks are expected; the song
        // plays on MUSICA.
        finalManagement.gameObject.AddComponent<AudioSource>();
        finalManagement.titleFrame = Add<Text>("TITULO");
        finalManagement.textFrame = Add<Text>("TEXTO");
        finalManagement.endingCountFrame = Add<Text>("FINAIS_BLOQUEADOS");
        finalManagement.endingImageFrame = Add<Image>("IMAGEM");
        finalManagement.endingImage = Sprites("final", 7);
        finalManagement.tickGood = Clips("tick_bom", 7);
        finalManagement.tickBad = Clips("tick_ruim", 7);
        finalManagement.tickNeutral = Clips("tick_neutro", 7);
        finalManagement.musicPlayer = Add<AudioSource>("MUSICA");
        finalManagement.endingSong = new[] { Clip("musica_feliz"), Clip("musica_comum"), Clip("musica_triste") };
        NewButton("MENU", Add<Animator>("OVERLAY"), b => b.LoadScene(0));
    }
}
