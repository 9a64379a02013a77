/*
 * Once the briefing has finished, a click fades through black into Scene1.
 */
using UnityEngine;

public partial class IntroController
{
    public void Click()
    {
        if (_briefingFinished)
            AutoFade.LoadLevel("Scene1", 1f, 1f, Color.black);
    }
}
