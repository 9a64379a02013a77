/*
 * Shows a lose screen that fades in a restart panel after two seconds, then reloads a stored level
 * name once or falls back to level 0.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class LoseController : MonoBehaviour {

    public static string LevelToLoad;

    public SpriteRenderer back;
    public CanvasGroup restart;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(2f);
        restart.DOFade(1f, 1f);
        restart.GetComponent<CanvasGroup> ().blocksRaycasts = true;


        yield return false;
    }

    public void Restart()
    {
        if(string.IsNullOrEmpty(LevelToLoad))
            AutoFade.LoadLevel(0, 1f, 1f, Color.black);
        else
        {
                string LevelCopy = LevelToLoad;
                // Cleared before loading so that a later Restart, unless LevelToLoad is set again,
                // falls back to level 0.
                LevelToLoad = string.Empty;
            AutoFade.LoadLevel(LevelCopy, 1f, 1f, Color.black);
        }
    }
}
