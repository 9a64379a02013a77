/*
 * Runs the ambassador conversation, driven by a Trust score clamped to 0 to 200. Dialog first
 * checks Agent.TrustEnoughForPosolAccess. The first allowed visit offers beer; later visits build
 * a menu whose contents depend on Trust thresholds of 50 and 100. Choices lead to handlers such as
 * Good, Normal and Bad, which move Trust and GameController.instance.Adrenalin. talkDialog and
 * talkTrustDialog step through fixed question cycles. Above 100 Trust the dog questions appear,
 * and DogName loads the Intro2 level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Posol : Dialog {

	/// <summary>
	/// Counts allowed visits; only a value of 0 selects Talk0.
	/// </summary>
	public int TalkNumber = 0;

	/// <summary>
	/// Indexes Talk's four-question cycle, taken modulo 4; talkTrustDialog does the same for
	/// TalkTrust's five questions.
	/// </summary>
	int talkDialog = 0;
	int talkTrustDialog = 0;
	/// <summary>
	/// Set by ShowStone, so the stone option is offered at most once.
	/// </summary>
	bool shownStone = false;
	/// <summary>
	/// Makes Bad's hint line play only the first time.
	/// </summary>
	bool shownTutorial = false;

	float _trust = 0;
	public float Trust {
		get {
			return _trust;
		}
		// The trigger is chosen from the raw value before clamping. For example, at 200, Trust +=
		// 20 fires Smile while _trust stays 200. An equal value fires neither trigger.
		set {
			if (value > _trust) {
				GetComponent<Animator>().SetTrigger("Smile");
			} else if (value < _trust) {
				GetComponent<Animator>().SetTrigger("Angry");
			}
			_trust = Mathf.Clamp(value, 0, 200f);
		}
	}


	IEnumerator Dialog() {
		Agent agent = FindObjectOfType<Agent>();
		// A refused visit plays the Agent's refusal and a hint, then ends without incrementing
		// TalkNumber.
		if (!agent.TrustEnoughForPosolAccess()) {
			yield return StartCoroutine(agent.PosolForbidden());
			yield return Speech("*I'd better make friends\nwith the guard first*");
			yield break;
		}
		if (TalkNumber == 0) {
			yield return StartCoroutine("Talk0");
		} else {
			yield return StartCoroutine("Talk1");
		}
		// Incremented only after the chosen talk coroutine has finished.
		TalkNumber++;
		yield return null;
	}

	IEnumerator Talk0() {
		yield return Speech("Relax and drink beer with us");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer("Drink", "Drink beer", true));
		answers.Add(new Answer("NotDrink", "Refuse", true));
        yield return Answers(answers);
	}

	IEnumerator Talk1() {
		List<Answer> answers = new List<Answer>();
		string talkCallback; 
		string speech; 
		// Below 50 uses Talk and the tired line; 50 and above uses TalkTrust. For example, at
		// Trust 120 the three dog options are added first, so they appear above the usual entries.
		if (Trust < 50) {
			talkCallback = "Talk";
			speech = "*Ambassador looks tired*";
		} else {
			talkCallback = "TalkTrust";
			speech = "*Ambassador looks relaxed*";
			if (Trust > 100) {
				answers.Add(new Answer("BadDog", "What's your dog's name?", true));
				answers.Add(new Answer("GoodDog", "Would you like to buy a shibainu?", true));
				answers.Add(new Answer("NormalDog", "I'm a proud owner of shibainu", true));
			}
		}
		yield return Speech(speech);
		answers.Add(new Answer(string.Empty, "Say nothing", true));
		answers.Add(new Answer(talkCallback, "Chat", true));
		answers.Add(new Answer("Drink", "Drink beer", true));
		answers.Add(new Answer("Steam", "Use basom on ambassador", true));
		// Requires GameController's CanShowStone check and shownStone still false.
		if (GameController.instance.CanShowStone() && !shownStone) {
			answers.Add(new Answer("ShowStone", "Show weird stone", true));
		}
        yield return Answers(answers);
	}

	IEnumerator BadDog() {
		// Trust-- goes through the setter, so it fires Angry like any other decrease.
		Trust--;
		yield return Speech("Your questions are very suspicious");
		yield return null;
	}

	IEnumerator NormalDog() {
		Trust--;
		yield return Speech("My wife has the same");
		List<Answer> answers = new List<Answer>();
		// Both questions lead to DogName, as GoodDog's do.
		answers.Add(new Answer("DogName", "It's called _q12sfkjqy, and yours?", true));
		answers.Add(new Answer("DogName", "What's its name?", true));
		answers.Add(new Answer(string.Empty, "Keep silent", true));
		yield return Answers(answers);
	}

	IEnumerator GoodDog() {
		yield return Speech("My wife already has one");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer("DogName", "It's called Charlie, and yours?", true));
		answers.Add(new Answer("DogName", "What's its name?", true));
		answers.Add(new Answer(string.Empty, "Keep silent", true));
		yield return Answers(answers);
	}

	IEnumerator DogName() {
		yield return Speech("We named it .sdb&93@bWR0_2");
		yield return Speech("*Perfect! I can hack his computer now*");
		// Loads Intro2 through AutoFade with 1 s fades to black.
		AutoFade.LoadLevel("Intro2", 1f, 1f, Color.black);
	}

	IEnumerator Drink() {
		CharAnimation("Drink");
		Trust += 10;
		GameController.instance.Adrenalin -= 25;
		yield return null;
	}

	IEnumerator NotDrink() {
		Trust -= 10;
		GameController.instance.Adrenalin += 10;
		yield return null;
	}

	IEnumerator Steam() {
		// isDry is read once at entry, so both the test and the messages use the state before any
		// change.
		bool dryVenik = FindObjectOfType<Venik>().isDry;
		// Success needs steam on and a wet besom. It gives +20 Trust, then dries the besom and
		// turns steam off, so each success uses up one steaming.
		if (GameController.instance.Steam && !dryVenik) {
			Trust += 20;
			FindObjectOfType<Venik>().SetDry(true);
			GameController.instance.SetSteam(false);
		} else {
			Trust -= 10;
			// A wet besom without steam gets the first line; a dry besom gets the second line
			// whether or not there is steam.
			if (!dryVenik) {
				yield return Speech("Make more steam at first");
			} else { 
				yield return Speech("Soak the besom first, dumbass");
			}
		}
		yield return null;
	}

	IEnumerator Talk() {
		string speech = string.Empty;
		List<Answer> answers = new List<Answer>();
		// talkDialog values 0, 1, 2, 3, 4 pick questions 0, 1, 2, 3, 0. The counter advances
		// before the speech, so the next call asks the next question.
		switch (talkDialog % 4) {
		case 0: 
			speech = "What type of women do you fancy?";
			answers.Add(new Answer("Normal", "With big boobies", true));
			answers.Add(new Answer("Good", "Your secretary", true));
			answers.Add(new Answer("Bad", "Your mom!", true));
			break;
		case 1: 
			speech = "There're riots in Arstotzka...";
			answers.Add(new Answer("Bad", "Good old bomb will solve the problem", true));
			answers.Add(new Answer("Good", "We better not interfere", true));
			break;
		case 2: 
			speech = "Did you watch the last Naruto episode?";
			answers.Add(new Answer("Bad", "Only Sailor Moon, only hardcore", true));
			answers.Add(new Answer("Bad", "Fuckin weeaboo", true));
			answers.Add(new Answer("Good", "Dattebayo!", true));
			break;
		case 3:
			speech = "What kind of beer do you prefer?";
			answers.Add(new Answer("Good", "I prefer stronger stuff", true));
			answers.Add(new Answer("Bad", "Pina colada is my favourite", true));
			answers.Add(new Answer("Bad", "I only drink milk oolong", true));
			break;
		}
		talkDialog++;
		yield return Speech(speech);
        yield return Answers(answers);
	}

	IEnumerator TalkTrust() {
		string speech = string.Empty;
		List<Answer> answers = new List<Answer>();
		switch (talkTrustDialog % 5) {
		case 0: 
			speech = "How was your first time with a woman?";
			answers.Add(new Answer("Bad", "I panicked and turned into a man", true));
			answers.Add(new Answer("Good", "She loved it", true));
			answers.Add(new Answer("Bad", "Such a pain in the ass", true));
			break;
		case 1: 
			speech = "What do you know about Talos Principle?";
			answers.Add(new Answer("Bad", "Nah, Dota is much better", true));
			answers.Add(new Answer("Bad", "Phallus what?", true));
			answers.Add(new Answer("Good", "I am the darkness", true));
			break;
		case 2: 
			speech = "How do you like your steak?";
			answers.Add(new Answer("Good", "Just raw meat bloody as possible", true));
			answers.Add(new Answer("Good", "Each steak is a work of art", true));
			answers.Add(new Answer("Bad", "I'm a veggie", true));
			answers.Add(new Answer("Bad", "With a pretty golden crisp", true));
			break;
		case 3:
			speech = "What'd you choose: meat, sex or alcohol?";
			answers.Add(new Answer("Good", "Meat", true));
			answers.Add(new Answer("Good", "Sex", true));
			answers.Add(new Answer("Good", "Alcohol", true));
			answers.Add(new Answer("Bad", "I'm going to cry", true));
			break;
		case 4:
			speech = "I'm collecting rubber ducks. Want one?";
			answers.Add(new Answer("Good", "Yeah, nice mental assistant", true));
			answers.Add(new Answer("Bad", "Yaay, bathing fun!", true));
			break;
		}
		talkTrustDialog++;
		yield return Speech(speech);
        yield return Answers(answers);
	}

	/// <summary>
	/// +20 Trust and -10 Adrenalin; Normal only lowers Adrenalin.
	/// </summary>
	IEnumerator Good() {
		Trust += 20;
		GameController.instance.Adrenalin -= 10;
		yield return null;
	}

	IEnumerator Normal() {
		GameController.instance.Adrenalin -= 10;
		yield return null;
	}

	IEnumerator Bad() {
		Trust -= 10;
		GameController.instance.Adrenalin += 20;
		// The first Bad answer also shows the hint line.
		if (!shownTutorial) {
			shownTutorial = true;
			yield return Speech("*He won't talk to me unless\nI guess his interests*");
		}
		yield return null;
	}

	IEnumerator ShowStone() {
		shownStone = true;
		Trust += 10;
		yield return Speech("Freud would like it");
	}


	/// <summary>
	/// Public so other objects can start it; waits 1 s before speaking.
	/// </summary>
	public IEnumerator GrantAccessToTalk() {
		yield return new WaitForSeconds(1);
		yield return Speech("I want to talk to this newbie, Jim");
	}
}
