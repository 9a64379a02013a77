/*
 * Loads a scene behind a full-screen fade: the screen turns to the colour over fadeOutTime, the
 * scene loads, and the colour clears over fadeInTime, after which the fade removes itself. It
 * survives the load, and a call while a fade runs is ignored.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoFade : MonoBehaviour
{
    static AutoFade _instance;
    Color _color;

    public static void LoadLevel(string name, float fadeOutTime, float fadeInTime, Color color)
    {
        Fade(() => SceneManager.LoadScene(name), fadeOutTime, fadeInTime, color);
    }

    public static void LoadLevel(int index, float fadeOutTime, float fadeInTime, Color color)
    {
        Fade(() => SceneManager.LoadScene(index), fadeOutTime, fadeInTime, color);
    }

    static void Fade(Action load, float fadeOutTime, float fadeInTime, Color color)
    {
        if (_instance != null)
            return;

        _instance = new GameObject("AutoFade").AddComponent<AutoFade>();
        DontDestroyOnLoad(_instance.gameObject);
        _instance._color = new Color(color.r, color.g, color.b, 0);
        _instance.StartCoroutine(_instance.FadeCoroutine(load, fadeOutTime, fadeInTime));
    }

    IEnumerator FadeCoroutine(Action load, float fadeOutTime, float fadeInTime)
    {
        DOTween.To(() => _color.a, x => _color.a = x, 1, fadeOutTime);
        yield return new WaitForSeconds(fadeOutTime);

        load();

        DOTween.To(() => _color.a, x => _color.a = x, 0, fadeInTime);
        yield return new WaitForSeconds(fadeInTime);

        Destroy(gameObject);
    }

    void OnGUI()
    {
        GUI.color = _color;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
    }
}
