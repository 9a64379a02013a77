/*
 * Holds the first level's state as a static instance set in Awake. Hit points and adrenaline are
 * clamped to 0 to 100, with icon punches and scream sounds on change. It also keeps flags for
 * steam and a one-time stone find. Each frame it checks for a loss, which happens once, when
 * adrenaline or hit points reach zero, and fades to the Defeat scene after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    float _hitPoints = 100;
    float _adrenalin = 100;

    public float HitPoints
    {
        get { return _hitPoints; }
        set
        {
            if (_hitPoints != value)
            {
                hpIcon.transform.DOPunchScale(new Vector3(0.2f, 0.2f), 0.5f, 1, 1);
            }

            if (_hitPoints > value)
            {
                // Compared before clamping: going from 100 to 70 loses 30 and plays the big
                // scream, while 100 to 80 plays the normal one.
                if (_hitPoints - value > 25)
                    screamBig.Play();
                else
                    scream.Play();
            }
                

            _hitPoints = Mathf.Clamp(value, 0, 100);
        }
    }

    public float Adrenalin
    {
        get { return _adrenalin; }
        set
        {
            // An equal value falls to the else branch and punches the low icon.
            if (value > _adrenalin)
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

    public UnityEngine.UI.Image hpIcon, adHighIcon, adLowIcon;

    public AudioSource scream, screamBig;

    public static GameController instance;

    public void Awake()
    {
        instance = this;
    }
    
    public bool Steam, Washed;

    bool foundStone;

    bool lose;

    // Update is called once per frame
    void Update()
    {
        // The lose flag makes a loss fire once; whichever check passes first runs, and the other
        // is skipped.
        if (Adrenalin <= 0 && !lose)
        {
            lose = true;
            
            GameObject.Find("Chpok").GetComponent<AudioSource>().Play();
            FindObjectOfType<CharMove>().StartAnimation("Women");
            StartCoroutine("Lose");
        }

        if (HitPoints <= 0 && !lose)
        {
            lose = true;
            GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>()
                .DOFade(0, 0.5f).SetEase(Ease.OutCirc);
            StartCoroutine("Lose");
        }
    }

    IEnumerator Lose()
    {
        yield return new WaitForSeconds(2);
        AutoFade.LoadLevel("Defeat", 1f, 1f, Color.black);
    }

    public void SetSteam(bool state)
    {
        Steam = state;
        GameObject.Find("Steam").GetComponent<SpriteRenderer>().DOFade(state ? 0.8f : 0f, 1f);
    }

    public bool CanFindStone()
    {
        return !foundStone;
    }

    /// <summary>
    /// Returns true only on the first call, so the stone can be found once.
    /// </summary>
    public bool FindStone()
    {
        if (!foundStone)
        {
            foundStone = true;
            return true;
        }

        return false;
    }

    public bool CanShowStone()
    {
        return foundStone;
    }
}
