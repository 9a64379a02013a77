/*
 * Holds the second level's adrenaline, clamped to 0 to 100 and changed through ChangeAdrenalin.
 * When it reaches 100 the level is lost: a sound plays, then the Man animation, and after two
 * seconds the Defeat scene loads with Intro2 stored as the level to load. Win fades in the victory
 * image and loads Victory after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameController2 : MonoBehaviour
{
    /// <summary>
    /// Starts at 0; here a loss comes from reaching the top of the range, not the bottom.
    /// </summary>
    float _adrenalin;
    public Image adHighIcon, adLowIcon;
    public CanvasGroup victoryImage;

    public float Adrenalin
    {
        get { return _adrenalin; }
        set
        {
            if (value < _adrenalin)
            {
                adHighIcon.transform.DOPunchScale(new Vector3(0.2f, 0.2f), 0.5f, 1, 1);
            }
            else
            {
                adLowIcon.transform.DOPunchScale(new Vector3(0.2f, 0.2f), 0.5f, 1, 1);
            }


            _adrenalin = Mathf.Clamp(value, 0, 100);
        }
    }

    public static GameController2 instance;

    public void Awake()
    {
        instance = this;
    }

    bool lose;

    // Update is called once per frame
    void Update()
    {
        if (Adrenalin >= 100 && !lose)
        {
            lose = true;

            GameObject.Find("Chpok").GetComponent<AudioSource>().Play();
            FindObjectOfType<CharMove>().StartAnimation("Man");
            StartCoroutine("Lose");
        }
    }

    IEnumerator Lose()
    {
        yield return new WaitForSeconds(2);
        // Stored in the static LoseController.LevelToLoad before the Defeat scene loads.
        LoseController.LevelToLoad = "Intro2";
        AutoFade.LoadLevel("Defeat", 1f, 1f, Color.black);
    }

    IEnumerator Win()
    {
        victoryImage.DOFade(1, 1);

        yield return new WaitForSeconds(3);

        AutoFade.LoadLevel("Victory", 1f, 1f, Color.black);
    }

    public void ChangeAdrenalin(int value)
    {
        Adrenalin += value;
    }
}
