/*
 * Plays an opening monologue: after half a second, three inner-voice lines play in order, each
 * awaited, with no answers offered.
 */
using UnityEngine;
using System.Collections;

public class Tutorial1 : Dialog {

	IEnumerator Dialog() {
		yield return new WaitForSeconds(0.5f);
		yield return Speech("*I must make the ambassador\ntell me his dog's name*");
		yield return Speech("*He looks dumb enough\nto make it easy for me*");
		yield return Speech("*I have to stay focused on not turning into girl\nNo way of hiding it in here*");
	}
}
