/*
 * Does the engine's part for the game: builds its scenes (Scenes.cs), reads typed commands, runs
 * the frames and prints what a player would see.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class Host
{
    /// <summary>
    /// Game time that each frame advances; at 0.02 s, Run's default second is 50 frames and "wait
    /// 0.5" is 25.
    /// </summary>
    const float FrameTime = 0.02f;

    readonly TextWriter _screen;
    /// <summary>
    /// Last text printed for each visible Text, so Frame prints a label only when it changes. An
    /// entry is dropped once its Text stops being found, so the text prints again when it comes
    /// back.
    /// </summary>
    readonly Dictionary<Text, string> _shown = new Dictionary<Text, string>();
    string _answers = string.Empty;
    /// <summary>
    /// The object that last got OnMouseEnter, so that a click on something else can first send it
    /// OnMouseExit.
    /// </summary>
    GameObject _hovered;

    public static void Main()
    {
        var host = new Host(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
            host.Run(line);
    }

    public Host(TextWriter screen)
    {
        _screen = screen;
        SceneManager.Register(Scene("Intro", Intro), Scene("Scene1", Scene1), Scene("Intro2", Intro2),
            Scene("Scene2", Scene2), Scene("Defeat", Defeat), Scene("Victory", Victory));
        // Made after Register, whose reset clears the loaded flag, so the prefab stays out of the
        // scene even when an earlier Host has already loaded a scene.
        _answerPrefab = AnswerPrefab();
        // LoadScene only records the request; the frame below loads Intro at its end and then
        // prints Intro's first texts.
        SceneManager.LoadScene(0);
        Frame();
    }

    (string, Action) Scene(string name, Action build)
    {
        return (name, () =>
        {
            _screen.WriteLine($"== {name} ==");
            build();
        });
    }

    /// <summary>
    /// Carries out one command, then runs the game for a second, or for the seconds of a wait.
    /// </summary>
    public void Run(string line)
    {
        // Only the first space splits, so "click Some Name" gives the argument "Some Name".
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        var seconds = 1f;
        switch (words[0])
        {
            case "click":
                Click(argument);
                break;
            case "answer":
                var buttons = AnswerButtons();
                // Answers count from 1, as Frame lists them, so "answer 2" presses the second
                // child. A bad number prints a message but, unlike a bad wait or an unknown
                // command, still lets the second run.
                if (int.TryParse(argument, out var number) && number >= 1 && number <= buttons.Count)
                    Press(buttons[number - 1]);
                else
                    _screen.WriteLine($"There is no answer {argument}");
                break;
            case "next":
                UnityEngine.Object.FindObjectOfType<DialogManager>()?.EmptyClick();
                break;
            case "key":
                // The key is down for one frame only; the second that follows runs with it
                // released.
                Input.anyKey = true;
                Frame();
                Input.anyKey = false;
                break;
            case "wait":
                // The invariant culture lets "0.5" parse whatever the system locale is; a bad
                // number returns before any frame runs.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    _screen.WriteLine("wait takes a number of seconds");
                    return;
                }
                break;
            default:
                _screen.WriteLine($"Unknown command: {line}");
                return;
        }

        // The count is rounded to whole frames: "wait 0.01" gives 0.5, which rounds to even 0 and
        // runs no frame, and a negative wait also runs none.
        for (var frames = Math.Round(seconds / FrameTime); frames > 0; frames--)
            Frame();
        ShowBars();
    }

    void Click(string name)
    {
        var target = GameObject.Find(name);
        if (target == null)
        {
            _screen.WriteLine($"There is nothing named {name} here");
            return;
        }
        // A Button goes through Press; any other object gets the mouse messages a pointer would
        // send, hover first.
        var button = target.GetComponent<Button>();
        if (button != null)
        {
            Press(button);
            return;
        }
        // Clicking the same object twice sends only OnMouseDown the second time.
        if (_hovered != target)
        {
            if (_hovered != null)
                _hovered.SendMessage("OnMouseExit");
            target.SendMessage("OnMouseEnter");
            _hovered = target;
        }
        target.SendMessage("OnMouseDown");
    }

    /// <summary>
    /// A button takes a click only while it is interactable and no canvas group above it blocks
    /// the pointer.
    /// </summary>
    void Press(Button button)
    {
        var blocked = !button.interactable;
        // The walk starts at the button's own object, and once any level blocks, |= keeps it
        // blocked. Defeat's Restart sits under a group made with blocksRaycasts false, so it is
        // refused until that flag is set.
        for (var t = button.transform; t != null; t = t.parent)
            blocked |= t.GetComponent<CanvasGroup>() is { blocksRaycasts: false };
        if (blocked)
            _screen.WriteLine("That can't be clicked now");
        else
            button.onClick.Invoke();
    }

    List<Button> AnswerButtons()
    {
        var buttons = new List<Button>();
        var answers = UnityEngine.Object.FindObjectOfType<AnswersManager>();
        // One entry per child of the first AnswersManager, in child order, which is the numbering
        // that answer uses; the list is empty when there is no manager.
        if (answers != null)
            foreach (Transform child in answers.transform)
                buttons.Add(child.GetComponent<Button>());
        return buttons;
    }

    void Frame()
    {
        SceneManager.RunFrame(FrameTime);

        // Texts whose parent holds a Button are answer labels, which are shown in the numbered
        // list below instead.
        var texts = UnityEngine.Object.FindObjectsOfType<Text>()
            .Where(t => t.transform.parent == null || t.transform.parent.GetComponent<Button>() == null).ToList();
        foreach (var text in texts)
        {
            if (_shown.TryGetValue(text, out var shown) && shown == text.text)
                continue;
            _shown[text] = text.text;
            // A null or empty text is recorded but not printed, so it prints once it gets content.
            if (!string.IsNullOrEmpty(text.text))
                _screen.WriteLine(text.text);
        }
        foreach (var text in _shown.Keys.Except(texts).ToList())
            _shown.Remove(text);

        var answers = string.Join(Environment.NewLine, AnswerButtons().Select((b, i) =>
            $"  {i + 1}. {b.GetComponentInChildren<Text>().text}{(b.interactable ? "" : " (disabled)")}"));
        // An emptied list is not printed, but _answers still changes, so the same list is printed
        // again if it reappears.
        if (answers != _answers && answers.Length > 0)
            _screen.WriteLine(answers);
        _answers = answers;
    }

    void ShowBars()
    {
        var bars = UnityEngine.Object.FindObjectOfType<Bars>();
        // The 0 format rounds to whole numbers: a fillAmount of 0.756 prints as "HP 76".
        if (bars != null)
            _screen.WriteLine($"[HP {bars.hpBarImage.fillAmount * 100:0}, adrenaline {bars.adBarImage.fillAmount * 100:0}]");
        var bars2 = UnityEngine.Object.FindObjectOfType<Bars2>();
        // Bars2 shows adrenaline as the unfilled part: a fillAmount of 0.25 prints "adrenaline
        // 75".
        if (bars2 != null)
            _screen.WriteLine($"[adrenaline {(1 - bars2.adBarImage.fillAmount) * 100:0}]");
    }
}
