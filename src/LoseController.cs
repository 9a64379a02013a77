using UnityEngine;
using System.Collections;
using DG.Tweening;

#pragma warning disable CS0168, CS0219, CS0414, CS0649, CS0692, CS1584, CS1591, CS1658, CS0618, CS0108, CS0414
#pragma warning disable 429, 219, 67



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
                LevelToLoad = string.Empty;
            AutoFade.LoadLevel(LevelCopy, 1f, 1f, Color.black);
        }
    }
}
