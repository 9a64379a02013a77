/*
 * Plays a second opening monologue: it waits half a second, then plays four inner-voice lines,
 * each awaited before the next. It offers no answers and changes no state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Tutorial2 : Dialog {

	IEnumerator Dialog() {
		yield return new WaitForSeconds(0.5f);
		yield return Speech("*I should hack computer\nand destroy the missles. It'll save milions of lives.*");
		yield return Speech("*But if I turn into male\nThe guard will kick me out.*");
		yield return Speech("*He's such pain in my ass\nAlways ready to report to boss.*");
		yield return Speech("*Oh well, whatever. I just have to stay calm.*");
	}
}
