/*
 * Builds each scene with the objects, components, children, tags and field values that its scripts
 * look up or are given in the inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
    /// <summary>
    /// Made once by the constructor, outside any scene, so it survives each load; Dialogs hands it
    /// to every scene's AnswersManager.
    /// </summary>
    GameObject _answerPrefab;

    /// <summary>
    /// The local position is set after parenting, so x is measured from the parent, and y is always
    /// 0. Passing typeof(RectTransform) gives the object a RectTransform as its transform.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, params Type[] components)
    {
        var gameObject = new GameObject(name, components);
        gameObject.transform.SetParent(parent);
        gameObject.transform.localPosition = new Vector3(x, 0);
        return gameObject;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Alpha 0, so the sprite starts unseen until a script changes its colour.
    /// </summary>
    static SpriteRenderer Hidden(string name, Transform parent = null)
    {
        var sprite = Add<SpriteRenderer>(name, parent);
        sprite.color = new Color(1, 1, 1, 0);
        return sprite;
    }

    /// <summary>
    /// Each call adds a separate AudioSource, so an owner such as Kovsh ends up with four, one per
    /// field.
    /// </summary>
    static AudioSource Sound(Component owner)
    {
        return owner.gameObject.AddComponent<AudioSource>();
    }

    static T Clickable<T>(string name, float x) where T : Dialog, new()
    {
        // A root object at x along the scene's row. The two marker children sit 2 and 3 units
        // above it.
        var gameObject = Make(name, null, x);
        gameObject.AddComponent<ActiveObject>();
        Make("SpeechPosition", gameObject.transform).transform.localPosition = new Vector3(0, 2);
        Make("AnswersPosition", gameObject.transform).transform.localPosition = new Vector3(0, 3);
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Made before the first scene loads, so it stays out of every scene, as a prefab does.
    /// </summary>
    static GameObject AnswerPrefab()
    {
        // The Button sits on the root so that AnswerButtons finds it. The Text sits on a child, so
        // Frame lists it as the answer's label rather than printing it alone.
        var answer = new GameObject("Answer");
        answer.AddComponent<Button>();
        Add<Text>("Label", answer.transform);
        return answer;
    }

    static void Player()
    {
        var player = Make("Player");
        // The Player tag lets FindGameObjectWithTag("Player") return this object while it is
        // active. The walk Animator sits on the Avatar child, not on the player itself.
        player.tag = "Player";
        player.AddComponent<SpriteRenderer>();
        var avatar = Make("Avatar", player.transform);
        var charMove = player.AddComponent<CharMove>();
        charMove.Avatar = avatar.transform;
        charMove._walkAnimation = avatar.AddComponent<Animator>();
        charMove.speedX = 40;
    }

    void Dialogs(string happy, string sad)
    {
        // Speech, its Bubble text and the answers all hang under the DialogManager; the children
        // of the answers object become the buttons that answer numbers refer to.
        var manager = Add<DialogManager>("DialogManager");
        manager.speech = Make("Speech", manager.transform, 0, typeof(RectTransform)).AddComponent<Speech>();
        Make("Bubble", manager.speech.transform, 0, typeof(RectTransform)).AddComponent<Text>();
        manager.answersManager = Add<AnswersManager>("Answers", manager.transform);
        manager.answersManager.AnswerPrefab = _answerPrefab;
        // One pair per scene, made of the happy and sad lines passed in.
        manager.repository = new DialogRepository
        {
            Dialogs = new List<DialogPair> { new DialogPair { happy = happy, sad = sad } }
        };
        Add<AudioSource>("Chpok");
    }

    static void Intro()
    {
        var intro = Add<IntroController>("IntroController");
        intro.speechAudioSource = Sound(intro);
        intro.frame1 = Add<SpriteRenderer>("Frame1");
        intro.frame2 = Add<SpriteRenderer>("Frame2");
        // Frames 1 and 2 start shown; Frame3 and the missions start at alpha 0.
        intro.frame3 = Hidden("Frame3");
        intro.mission1 = Hidden("Mission1");
        intro.mission2 = Hidden("Mission2");
        intro.mission3 = Hidden("Mission3");
        intro.flash = Add<Image>("Flash");
        // Subtitles is a plain Text, so Frame prints each new subtitle as it changes.
        intro.subtitles = Add<Text>("Subtitles");
    }

    void Scene1()
    {
        var game = Add<GameController>("GameController");
        game.hpIcon = Add<Image>("HpIcon");
        game.adHighIcon = Add<Image>("AdHighIcon");
        game.adLowIcon = Add<Image>("AdLowIcon");
        game.scream = Sound(game);
        game.screamBig = Sound(game);
        var bars = Add<Bars>("Bars");
        bars.hpBarImage = Add<Image>("HpBar");
        bars.adBarImage = Add<Image>("AdBar");
        Player();
        Dialogs("*Stay nervous! Once I calm down,\nI turn into a woman*", "*But don't get hurt too much,\nor the mission is over*");
        Hidden("Steam");

        var tutorial = Add<TutorialScreen>("TutorialScreen");
        tutorial.tutorialText1 = Add<Text>("TutorialText1");
        tutorial.tutorialText2 = Add<Text>("TutorialText2");
        tutorial.clickToStart = Add<Text>("ClickToStart");
        // Set at build time, so "Click to start" is printed on the scene's first frame.
        tutorial.clickToStart.text = "Click to start";
        tutorial.hp = Make("HpMark").transform;
        tutorial.ad = Make("AdMark").transform;

        // Clickables stand in a row 1.5 apart, here from -6 to 6. The click command takes their
        // names, as in "click Kovsh".
        Clickable<Agent>("Agent", -6).gameObject.AddComponent<Animator>();
        Clickable<Posol>("Posol", -4.5f).gameObject.AddComponent<Animator>();
        var kovsh = Clickable<Kovsh>("Kovsh", -3);
        kovsh.spriteRendererFull = Add<SpriteRenderer>("Full", kovsh.transform);
        kovsh.spillSound = Sound(kovsh);
        kovsh.stonesSound = Sound(kovsh);
        kovsh.kickSound = Sound(kovsh);
        kovsh.fillSound = Sound(kovsh);
        var water = Clickable<Water>("Water", -1.5f);
        water.spriteRendererFull = Add<SpriteRenderer>("Full", water.transform);
        water.washSound = Sound(water);
        water.fillSound = Sound(water);
        Clickable<Tutorial1>("Tutorial1", 0);
        var venik = Clickable<Venik>("Venik", 1.5f);
        venik.gameObject.AddComponent<SpriteRenderer>();
        venik.spriteDry = new Sprite { name = "Dry" };
        venik.spriteWet = new Sprite { name = "Wet" };
        venik.waterSound = Sound(venik);
        venik.useSound = Sound(venik);
        venik.kickSound = Sound(venik);
        var stones = Clickable<Stones>("Stones", 3);
        stones.spriteRendererWet = Hidden("Wet", stones.transform);
        stones.kickSound = Sound(stones);
        var stove = Clickable<Stove>("Stove", 4.5f);
        // The handprint sprite is a hidden child of Stove with no field pointing at it.
        Hidden("handprint", stove.transform);
        // Light here is the game's Dialog type, as Clickable requires, not an engine light.
        var light = Clickable<Light>("Light", 6);
        light.gameObject.AddComponent<SpriteRenderer>();
        Add<SpriteRenderer>("Glow", light.transform);
        light.breakSound = Sound(light);
    }

    static void Intro2()
    {
        var intro = Add<IntroController2>("IntroController2");
        intro.mission1 = Add<SpriteRenderer>("Mission1");
        intro.mission2 = Add<SpriteRenderer>("Mission2");
        intro.subtitles = Add<Text>("Subtitles");
    }

    void Scene2()
    {
        var game = Add<GameController2>("GameController2");
        game.adHighIcon = Add<Image>("AdHighIcon");
        game.adLowIcon = Add<Image>("AdLowIcon");
        game.victoryImage = Add<CanvasGroup>("VictoryImage");
        // Alpha 0, so the victory image starts unseen.
        game.victoryImage.alpha = 0;
        // ShowBars prints this bar as 1 minus its fill.
        Add<Bars2>("Bars2").adBarImage = Add<Image>("AdBar");
        Player();
        Dialogs("*Stay calm! Once I get nervous,\nI turn into a man*", "*And the guard will kick me out*");

        var tutorial = Add<TutorialScreen2>("TutorialScreen2");
        tutorial.tutorialText1 = Add<Text>("TutorialText1");
        tutorial.clickToStart = Add<Text>("ClickToStart");
        tutorial.clickToStart.text = "Click to start";
        tutorial.ad = Make("AdMark").transform;
        // Set while the scene is building, so the object simply starts inactive. Find and the text
        // and component searches skip it until it is turned on.
        tutorial.ad.gameObject.SetActive(false);

        // This row runs from -7.5 to 7.5.
        Clickable<Guard>("Guard", -7.5f).gameObject.AddComponent<Animator>();
        var computer = Clickable<Computer>("Computer", -6);
        computer.computerSound = Sound(computer);
        // Music's AudioSource is added to its object but assigned to no field.
        Sound(Clickable<Music>("Music", -4.5f));
        var akvarium = Clickable<Akvarium>("Akvarium", -3);
        akvarium.eatSound = Sound(akvarium);
        Add<SpriteRenderer>("Fish", akvarium.transform);
        var fishFood = Clickable<FishFood>("FishFood", -1.5f);
        fishFood.eat = Sound(fishFood);
        Clickable<Tutorial2>("Tutorial2", 0);
        var candy = Clickable<Candy>("Candy", 1.5f);
        candy.sound = Sound(candy);
        var kaktus = Clickable<Kaktus>("Kaktus", 3);
        kaktus.fillSound = Sound(kaktus);
        Clickable<TV>("TV", 4.5f);
        var bag = Clickable<Bag>("Bag", 6);
        bag.perfume = Sound(bag);
        var vasa = Clickable<Vasa>("Vasa", 7.5f);
        vasa.eatSound = Sound(vasa);
        vasa.fillSound = Sound(vasa);
    }

    static void Defeat()
    {
        var lose = Add<LoseController>("LoseController");
        lose.back = Add<SpriteRenderer>("Back");
        lose.restart = Add<CanvasGroup>("RestartGroup");
        // The Restart group starts unseen and blocking no clicks, so Press refuses "click Restart"
        // until blocksRaycasts is set true.
        lose.restart.alpha = 0;
        lose.restart.blocksRaycasts = false;
        // The listener is added at build time, so pressing Restart calls the LoseController's
        // Restart.
        Add<Button>("Restart", lose.restart.transform).onClick.AddListener(lose.Restart);
    }

    static void Victory()
    {
        // Victory holds only its controller, with no texts, bars or clickables.
        Add<WinController>("WinController");
    }
}
