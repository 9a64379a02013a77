/*
 * Drives a computer puzzle as a state machine: Dialog plays a sound and starts the coroutine whose
 * name matches the current ComputerStates value, so reopening the computer resumes at the last
 * recorded step. Answer ids name coroutines in this class. Correct picks move through the
 * password, a command, a chain of Turing questions, an account choice and finally a weapon menu,
 * while wrong picks speak an error and await the Guard's Warning. Only KillRockets ends the
 * puzzle, by starting Win on GameController2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Computer : Dialog
{
    public AudioSource computerSound;

    /// <summary>
    /// Defaults to the first member, PromptPassword, which no coroutine assigns. Every stored name
    /// must match a coroutine here, because Dialog starts it by string.
    /// </summary>
    private ComputerStates state;
    private enum ComputerStates
    {
        PromptPassword,
        EnterCommand,
        TuringTest1,
        TuringTest2,
        TuringTest3,
        TuringTest4,
        TuringTest5,
        SystemCore0,
        SystemCore1,
        AccessGranted,
    }

    private IEnumerator Dialog()
    {
        computerSound.Play();
        // An enum's ToString gives its member name; for example, TuringTest4 becomes
        // "TuringTest4", and StartCoroutine runs the private coroutine of that name. SystemCore0
        // is never stored, so that coroutine is reached only as an answer id.
        yield return StartCoroutine(state.ToString());
    }

    /// <summary>
    /// Only the third password id leads to EnterCommand; the other three go to WrongPassword, which
    /// leaves state unchanged, so the prompt returns next time.
    /// </summary>
    private IEnumerator PromptPassword()
    {
        yield return Speech("Password required");
        var answers = new List<Answer>();
        answers.Add(new Answer("WrongPassword", "Glory_to_Arstotzka", true));
        answers.Add(new Answer("WrongPassword", "True_Hokage_9000", true));
        answers.Add(new Answer("EnterCommand", ".sdb&93@bWR0_2", true));
        answers.Add(new Answer("WrongPassword", "zcw7mUY9zzdTRX", true));
        yield return Answers(answers);
    }

    private IEnumerator WrongPassword()
    {
        yield return Speech("Wrong password");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
    }

    /// <summary>
    /// Records its own state first, so after a correct password the computer reopens at the command
    /// prompt.
    /// </summary>
    private IEnumerator EnterCommand()
    {
        state = ComputerStates.EnterCommand;
        yield return Speech("Enter command");
        var answers = new List<Answer>();
        answers.Add(new Answer("WrongCommand", "Chicago Bulls", true));
        answers.Add(new Answer("TuringTest1", "Weapon of mass destruction control", true));
        answers.Add(new Answer("WrongCommand", "Hello World", true));
        answers.Add(new Answer("WrongCommand", "Press any key", true ));
        yield return Answers(answers);
    }

    private IEnumerator WrongCommand()
    {
        yield return Speech("Unknown command");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
    }

    /// <summary>
    /// Sets TuringTest1, then immediately runs TuringTest2, which overwrites it, so a reopened
    /// computer skips this intro line.
    /// </summary>
    private IEnumerator TuringTest1()
    {
        state = ComputerStates.TuringTest1;
        yield return Speech("Pass Turing test\nto prove you are not a robot");
        yield return StartCoroutine(TuringTest2());
    }

    private IEnumerator TuringTest2()
    {
        state = ComputerStates.TuringTest2;
        yield return Speech("Choose the right statement");
        var answers = new List<Answer>();
        answers.Add(new Answer("WrongAnswer", "A human being  may not injure a robot", true));
        // The correct statement goes through PreTuringTest3, which stores TuringTest3 but shows no
        // question and awaits a Warning; the third question appears when the computer is opened
        // again.
        answers.Add(new Answer("PreTuringTest3", "A robot may not injure a human being", true));
        answers.Add(new Answer("WrongAnswer", "Robot may protect other robots", true));
        yield return Answers(answers);
    }

    private IEnumerator WrongAnswer()
    {
        yield return Speech("Wrong answer");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
    }

    private IEnumerator PreTuringTest3()
    {
        state = ComputerStates.TuringTest3;
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
    }

    /// <summary>
    /// Does not set state itself and relies on PreTuringTest3 having stored TuringTest3. Its wrong
    /// picks route to WrongCommand, which speaks "Unknown command".
    /// </summary>
    private IEnumerator TuringTest3()
    {
        yield return Speech("Choose the right statement");
        var answers = new List<Answer>();
        answers.Add(new Answer("TuringTest4", "A robot must obey the orders given it by human", true));
        answers.Add(new Answer("WrongCommand", "A human must obey the orders given it by robot", true));
        answers.Add(new Answer("WrongCommand", "Praise your lord and savior holy Bender!", true));
        yield return Answers(answers);
    }

    private IEnumerator TuringTest4()
    {
        state = ComputerStates.TuringTest4;
        yield return Speech("Choose the right statement");
        var answers = new List<Answer>();
        answers.Add(new Answer("WrongCommand", "A human must protect robot's existence", true));
        answers.Add(new Answer("TuringTest5", "A robot must protect its own existence", true));
        answers.Add(new Answer("WrongCommand", "Bite my shiny metal ass!", true));
        yield return Answers(answers);
    }

    /// <summary>
    /// All three answers lead to SystemCore0, so this question cannot be failed.
    /// </summary>
    private IEnumerator TuringTest5()
    {
        state = ComputerStates.TuringTest5;
        yield return Speech("You see an awfully thirsty,\nperson in the desert");
        var answers = new List<Answer>();
        answers.Add(new Answer("SystemCore0", "Give him water", true));
        answers.Add(new Answer("SystemCore0", "Leave behind", true));
        answers.Add(new Answer("SystemCore0", "Kill him to save from agony", true));
        yield return Answers(answers);
    }

    /// <summary>
    /// Stores SystemCore1 rather than its own name, so the next opening goes to the account menu.
    /// </summary>
    private IEnumerator SystemCore0()
    {
        state = ComputerStates.SystemCore1;
        yield return Speech("You've passed Turing test.\nSystem core is opened");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
    }

    /// <summary>
    /// Only the Bow-Wow account advances; Posol and Wife end in a Warning with state left at
    /// SystemCore1.
    /// </summary>
    private IEnumerator SystemCore1()
    {
        state = ComputerStates.SystemCore1;
        yield return Speech("System core is opened\nChoose account");
        var answers = new List<Answer>();
        answers.Add(new Answer("Posol", "Ambassador", true));
        answers.Add(new Answer("AccessGranted", "Bow-Wow", true));
        answers.Add(new Answer("Wife", "Ambassador's wife", true));
        yield return Answers(answers);
    }

    /// <summary>
    /// Uses ShowAnswers, WaitAnswer and HideAnswers with empty ids, then gives the same refusal and
    /// Warning whichever dish was picked.
    /// </summary>
    private IEnumerator Wife()
    {
        yield return Speech("What's my favourite dish?");
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Bavarian sausages", true));
        answers.Add(new Answer("", "Campfire S'mores Brownies", true));
        answers.Add(new Answer("", "Cake", true));
        ShowAnswers(answers);
        yield return StartCoroutine("WaitAnswer");
        HideAnswers();
        yield return Speech("No, it's not");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
    }

    /// <summary>
    /// Same pattern as Wife: any file choice gets "File is encrypted" and a Warning.
    /// </summary>
    private IEnumerator Posol()
    {
        yield return Speech("Welcome\nEdit file");
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Love letter for my favourite secretary", true));
        answers.Add(new Answer("", "Bookkeeping", true));
        answers.Add(new Answer("", "XXX", true));
        ShowAnswers(answers);
        yield return StartCoroutine("WaitAnswer");
        HideAnswers();
        yield return Speech("File is encrypted");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
    }

    /// <summary>
    /// Stores AccessGranted, so every later opening replays the grant line and its Warning before
    /// the weapon menu.
    /// </summary>
    private IEnumerator AccessGranted()
    {
        state = ComputerStates.AccessGranted;
        yield return Speech("Access to weapon of mass destruction granted");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
        yield return StartCoroutine(WeaponCommand());
    }

    /// <summary>
    /// Not a state of its own; it is reached from AccessGranted or through the WeaponCommand id in
    /// the parameterless Answers menu.
    /// </summary>
    private IEnumerator WeaponCommand()
    {
        yield return Speech("Enter command");
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Do nothing", true));
        answers.Add(new Answer("KillPony", "Destroy the ponies", true));
        answers.Add(new Answer("KillAnime", "Destroy all the weeaboo", true));
        answers.Add(new Answer("KillAll", "Destroy everyone", true));
        answers.Add(new Answer("KillRockets", "Destroy missles", true));
        yield return Answers(answers);
    }

    /// <summary>
    /// Every branch except KillRockets loops back to a menu after a Warning, so each wrong pick
    /// lowers the Guard's trust again.
    /// </summary>
    private IEnumerator KillPony()
    {
        yield return Speech("Impossible to destroy pony. I AM A PONY");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
        var answers = new List<Answer>();
        answers.Add(new Answer("KillAll", "Destroy everything", true));
        answers.Add(new Answer("KillComputer", "Destroy yourself", true));
        answers.Add(new Answer("KillRockets", "Destroy missles", true));
        yield return Answers(answers);
    }

    private IEnumerator KillAnime()
    {
        yield return Speech("The magma of my soul burns with a mighty flame!");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
        yield return StartCoroutine(Answers());
    }

    /// <summary>
    /// Parameterless overload shared by KillAnime, KillAll and KillComputer; it builds the fallback
    /// menu and passes it to the list-taking Answers.
    /// </summary>
    private IEnumerator Answers()
    {
        var answers = new List<Answer>();
        answers.Add(new Answer("WeaponCommand", "The cake is a lie", true));
        answers.Add(new Answer("KillComputer", "Destroy yourself", true));
        answers.Add(new Answer("KillRockets", "Destroy missles", true));
        yield return Answers(answers);
    }

    private IEnumerator KillAll()
    {
        yield return Speech("Not enough rights to destroy the world");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
        yield return StartCoroutine(Answers());
    }

    /// <summary>
    /// Starts Win on GameController2 without waiting for it, and leaves state at AccessGranted.
    /// </summary>
    private IEnumerator KillRockets()
    {
        yield return Speech("Missles destroyed");
        yield return Speech("Congratulations, agent!");
        GameController2.instance.StartCoroutine("Win");
    }

    private IEnumerator KillComputer()
    {
        yield return Speech("Third law of robotics forbids it");
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
        yield return StartCoroutine(Answers());
    }
}
