/*
 * Runs a conversation with a character whose replies depend on a trust score from 0 to 100. Dialog
 * starts one of four tier coroutines by name. Each tier speaks, builds a list of Answer entries
 * and awaits Answers, and the answer ids name reaction coroutines in this class, such as Good,
 * Bad, Drink or ShowStone. Those reactions shift Trust and the shared GameController adrenalin, so
 * the next Dialog call may land in another tier. Per-tier counters rotate the questions, one-shot
 * flags stop tutorial lines and the stone option from repeating, and letPosol records, once, that
 * the Posol object was told to allow talking.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Derives from Dialog, which supplies Speech, Answers, ShowAnswers, HideAnswers, WaitAnswer,
/// CharAnimation and _playersAnswerId as used below.
/// </summary>
public class Agent : Dialog
{
    /// <summary>
    /// Starts at 0, so unless something changes it first, the first Dialog call goes to Trust0.
    /// </summary>
    private float _trust = 0;
    public float Trust
    {
        get
        {
            return _trust;
        }
        // The trigger is chosen by comparing the raw new value with the old one before clamping,
        // so a change the clamp cancels still animates: at 0, Trust -= 10 passes -10, fires Angry,
        // and stores 0 again. An equal value fires no trigger.
        set
        {
            if (value > _trust)
            {
                GetComponent<Animator>().SetTrigger("Smile");
            }
            else if (value < _trust)
            {
                GetComponent<Animator>().SetTrigger("Angry");
            }
            _trust = Mathf.Clamp(value, 0, 100);
        }
    }

    /// <summary>
    /// Checks thresholds in order: below 10 runs Trust0, 10 to below 50 runs Trust1, 50 to below 70
    /// runs Trust2, and 70 and above runs Trust3. For example, 45 goes to Trust1 and 70 to Trust3.
    /// Each tier is started by its method name and awaited before Dialog ends.
    /// </summary>
    private IEnumerator Dialog()
    {
        if (Trust < 10)
        {
            yield return StartCoroutine("Trust0");
        }
        else if (Trust < 50)
        {
            yield return StartCoroutine("Trust1");
        }
        else if (Trust < 70)
        {
            yield return StartCoroutine("Trust2");
        }
        else
        {
            yield return StartCoroutine("Trust3");
        }
        yield return null;
    }

    /// <summary>
    /// Counter used by Talk, not by Trust0, to alternate Talk's two topics.
    /// </summary>
    private int trust0Dialog = 0;
    private IEnumerator Trust0()
    {
        yield return Speech("What d'you want?");
        var answers = new List<Answer>();
        answers.Add(new Answer("Drink", "Drink beer", true));
        answers.Add(new Answer("Talk", "Chat", true));
        // Until Washed is set, the options are shown and awaited through ShowAnswers, WaitAnswer
        // and HideAnswers instead of Answers, and whatever is picked, the reply is the same
        // request to wash first. The Rude and stone options are added only once washed.
        if (!GameController.instance.Washed)
        {
            ShowAnswers(answers);
            yield return StartCoroutine("WaitAnswer");
            HideAnswers();
            yield return Speech("You better wash your face first");
        }
        else
        {
            answers.Add(new Answer("Rude", "Cocky: Chill out!", true));
            // The stone option appears only while CanShowStone holds and ShowStone has not yet run
            // on this Agent.
            if (GameController.instance.CanShowStone() && !shownStone)
            {
                answers.Add(new Answer("ShowStone", "Show weird stone", true));
            }
            yield return Answers(answers);
        }
    }

    /// <summary>
    /// Rises once per Trust1 call; modulo 4 cycles the four questions, so the fifth call repeats
    /// the first.
    /// </summary>
    private int trust1Dialog = 0;
    private IEnumerator Trust1()
    {
        switch (trust1Dialog % 4)
        {
            case 0:
                yield return Speech("Do you prefer karate or boxing?");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Good", "I'm practicing Jujutsu. Red belt", true));
                    answers.Add(new Answer("Normal", "I prefer wrestling", true));
                    answers.Add(new Answer("Bad", "Actually I'm really into ballet", true));
                    yield return Answers(answers);
                }
                    break;
            case 1:
                yield return Speech("I hitted on a really hot chick in the club yesturday");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Good", "Dat's cool, dude", true));
                    answers.Add(new Answer("Bad", "Dirty misogynist", true));
                    answers.Add(new Answer("Normal", "Gimme her number", true));
                    yield return Answers(answers);
                }
                break;
            case 2:
                yield return Speech("Are you jamming at concerts?");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Good", "Moshing my ass out", true));
                    // Two answers share the Good id here, so both lead to the same reaction.
                    answers.Add(new Answer("Good", "Slamming till I sweat blood", true));
                    answers.Add(new Answer("Normal", "Stage-diving is all I'm into", true));
                    answers.Add(new Answer("Bad", "I'm fond of jazz jams", true));
                    yield return Answers(answers);
                }
                break;
            case 3:
                yield return Speech("What do you think about public showers?");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Bad", "It's okay, I'm into publicity", true));
                    answers.Add(new Answer("Bad", "Mens thongs! Cool", true));
                    answers.Add(new Answer("Normal", "Stalls shielding is really important", true));
                    yield return Answers(answers);
                }
                break;
        }
        // Incremented after the answer so the next visit asks the next question; for example,
        // trust1Dialog 5 gives 5 % 4 = 1, the club question.
        trust1Dialog++;
        yield return null;
    }

    /// <summary>
    /// Same rotation as trust1Dialog, for the four Trust2 questions.
    /// </summary>
    private int trust2Dialog = 0;
    private IEnumerator Trust2()
    {
        switch (trust2Dialog % 4)
        {
            case 0:
                yield return Speech("Ever killed anyone?");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Good", "Yep, I enjoyed it", true));
                    answers.Add(new Answer("Normal", "It's a crime", true));
                    answers.Add(new Answer("Bad", "Better watch your own ass, man", true));
                    yield return Answers(answers);
                }
                break;
            case 1:
                yield return Speech("It's raining tomorrow");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Normal", "Into meteorology, aren't you?", true));
                    answers.Add(new Answer("Bad", "Can take a good walk together", true));
                    answers.Add(new Answer("Bad", "Noone sees your tears in the rain", true));
                    yield return Answers(answers);
                }
                break;
            case 2:
                yield return Speech("Whom'd you tap?");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Bad", "Ryan Gosling", true));
                    answers.Add(new Answer("Good", "Angelina Jolie", true));
                    answers.Add(new Answer("Normal", "Karl Marx", true));
                    answers.Add(new Answer("Normal", "Frida Kahlo", true));
                    yield return Answers(answers);
                }
                break;
            case 3:
                yield return Speech("Spoon lure or organic worms?");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Bad", "Hardcore blast fishing", true));
                    answers.Add(new Answer("Good", "I hate angling", true));
                    yield return Answers(answers);
                }
            break;
        }
        // Tested after Answers returns, against Trust at that point, with a strict comparison: 50
        // fails and 51 passes. letPosol is set before awaiting the grant, so this block runs at
        // most once per Agent.
        if (!letPosol && Trust > 50)
        {
            letPosol = true;
            // Looks up the scene's Posol component and waits for its GrantAccessToTalk coroutine
            // to finish before the counter moves on.
            yield return StartCoroutine(FindObjectOfType<Posol>().GrantAccessToTalk());
        }
        trust2Dialog++;
        yield return null;
    }

    /// <summary>
    /// The "Trust2" id names the Trust2 coroutine, so Chat replays the mid-tier questions,
    /// including the Posol access check, from the top tier.
    /// </summary>
    private IEnumerator Trust3()
    {
        yield return Speech("*Bodyguard looks relaxed*");
        var answers = new List<Answer>();
        answers.Add(new Answer("Trust2", "Chat", true));
        answers.Add(new Answer("Fight", "Punch", true));
        if (GameController.instance.CanShowStone() && !shownStone)
        {
            answers.Add(new Answer("ShowStone", "Show weird stone", true));
        }
        yield return Answers(answers);
    }

    /// <summary>
    /// Raises shared adrenalin by 20 and lowers hit points by 10; Trust is untouched.
    /// </summary>
    private IEnumerator Fight()
    {
        GameController.instance.Adrenalin += 20;
        GameController.instance.HitPoints -= 10;
        yield return null;
    }

    /// <summary>
    /// Reached through the Talk id in Trust0; trust0Dialog % 2 alternates the two sports questions,
    /// and the counter advances after the answer.
    /// </summary>
    private IEnumerator Talk()
    {
        switch (trust0Dialog%2)
        {
            case 0:
                yield return Speech("Bulls or Lakers?");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Good", "Go Bulls!", true));
                    answers.Add(new Answer("Bad", "I'm a big fan of women's handball", true));
                    answers.Add(new Answer("Normal", "Whoever is winning", true));
                    answers.Add(new Answer("Bad", "Like I give a damn", true));
                    yield return Answers(answers);
                }
                // _playersAnswerId is read after Answers returns, so only the Good pick gets the
                // extra agreement line; the second topic adds nothing.
                if (_playersAnswerId == "Good")
                {
                    yield return Speech("Heeey, I'm a big Bulls fan too");
                }
                break;
            case 1:
                yield return Speech("How was the last match?");
                {
                    var answers = new List<Answer>();
                    answers.Add(new Answer("Bad", "Serena won! She is such a cutie", true));
                    answers.Add(new Answer("Normal", "Good, my team won", true));
                    answers.Add(new Answer("Good", "Jimmy Butler kicked asses as always", true));
                    answers.Add(new Answer("Bad", "Match point is my favourite movie", true));
                    yield return Answers(answers);
                }
                break;
        }
        trust0Dialog++;
    }

    /// <summary>
    /// shownStone removes the stone option once ShowStone runs; the three tutorial flags make each
    /// tutorial speech play only on the first run of its reaction.
    /// </summary>
    private bool shownStone = false;
    private bool shownTutorial = false;
    private bool shownBeerTutorial = false;
    private bool shownFriendTutorial = false;

    /// <summary>
    /// Trust and adrenalin change before the one-time speeches, so the Smile trigger fires at once.
    /// For example, Trust 8 becomes 13, which moves the next Dialog from Trust0 to Trust1.
    /// </summary>
    private IEnumerator Drink()
    {
        CharAnimation("Drink");
        Trust += 5;
        GameController.instance.Adrenalin -= 25;
        if (!shownBeerTutorial)
        {
            shownBeerTutorial = true;
            yield return Speech("*It'd be really nice to drink some beer*");
            yield return Speech("*No, wait! I'll relax and grow a pair of tits again*");
        }
        yield return null;
    }

    /// <summary>
    /// The largest penalty: Trust 25 passes -5, which clamps to 0 and puts the next Dialog back in
    /// Trust0. Adrenalin rises by 30.
    /// </summary>
    private IEnumerator Rude()
    {
        Trust -= 30;
        GameController.instance.Adrenalin += 30;
        yield return null;
    }

    /// <summary>
    /// Unlike Drink, the tutorial lines come before the +30 change, so the Smile trigger follows
    /// them. For example, Trust 40 becomes 70, jumping from the Trust1 tier straight to Trust3.
    /// </summary>
    private IEnumerator Good()
    {
        if (!shownFriendTutorial)
        {
            shownFriendTutorial = true;
            yield return Speech("*This chit-chat is relaxing*");
            yield return Speech("*Better not turn into woman*");
        }
        Trust += 30;
        GameController.instance.Adrenalin -= 10;
        yield return null;
    }

    /// <summary>
    /// Moderate reward with no speech: trust +10 and adrenalin -10.
    /// </summary>
    private IEnumerator Normal()
    {
        Trust += 10;
        GameController.instance.Adrenalin -= 10;
        yield return null;
    }

    /// <summary>
    /// The penalty comes first, then the one-time warning line. For example, Trust 12 becomes 2,
    /// which sends the next Dialog back to Trust0.
    /// </summary>
    private IEnumerator Bad()
    {
        Trust -= 10;
        GameController.instance.Adrenalin += 20;
        if (!shownTutorial)
        {
            shownTutorial = true;
            yield return Speech("*He didn't like my answer\nI better watch my tongue*");
        }
        yield return null;
    }

    /// <summary>
    /// Set only in Trust2 and read through TrustEnoughForPosolAccess.
    /// </summary>
    private bool letPosol = false;
    /// <summary>
    /// shownStone is set before speaking, so neither Trust0 nor Trust3 offers the option again;
    /// Trust gains 20.
    /// </summary>
    private IEnumerator ShowStone()
    {
        shownStone = true;
        Trust += 20;
        yield return Speech("Wow, stone dildo!");
        yield return null;
    }

    /// <summary>
    /// Reports whether Trust2 has already granted Posol access; it does not recheck Trust, so the
    /// result stays true even if trust later falls.
    /// </summary>
    public bool TrustEnoughForPosolAccess()
    {
        return letPosol;
    }

    /// <summary>
    /// Costs 10 trust, then picks one of five lines. Random.Range with integer bounds excludes the
    /// upper bound, so it yields 0 to 4, one value per case.
    /// </summary>
    private IEnumerator Warning()
    {
        Trust -= 10;
        switch (Random.Range(0, 5))
        {
            case 0:
                yield return Speech("The hell are you doing?");
                break;
            case 1:
                yield return Speech("What was that?");
                break;
            case 2:
                yield return Speech("Such a weirdo");
                break;
            case 3:
                yield return Speech("Are you a masochist?");
                break;
            case 4:
                yield return Speech("Why is he doing that");
                break;
        }
    }

    /// <summary>
    /// Costs 20 trust and picks one of two lines, since Range(0, 2) gives 0 or 1. This coroutine
    /// shares its name with the Angry animator trigger, but the two are separate.
    /// </summary>
    private IEnumerator Angry()
    {
        Trust -= 20;
        switch (Random.Range(0, 2))
        {
            case 0:
                yield return Speech("Who the hell do you think you are?");
                break;
            case 1:
                yield return Speech("Fuck off, man");
                break;
        }
    }

    /// <summary>
    /// Public so other objects can start this refusal; it costs 1 trust, so even at 0 it fires the
    /// Angry trigger while the stored value stays 0.
    /// </summary>
    public IEnumerator PosolForbidden()
    {
        Trust -= 1;
        yield return Speech("Back off, boss is resting");
    }
}
