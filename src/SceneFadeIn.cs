/*
 * Fades a UI Image from its current alpha to fully transparent over fadeTime seconds, starting
 * automatically when the scene begins. Afterwards it disables the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneFadeIn : MonoBehaviour
{
    public Image fadePanel;
    public float fadeTime = 1.0f; // フェードインにかかる時間（秒）
    public float elapsedTime = 0.0f; // 経過時間（秒）

    // Start is called before the first frame update
    void Start()
    {
        //フェードインを開始
        StartCoroutine(FadeIn());
    }

    public IEnumerator FadeIn()
    {
        elapsedTime = 0.0f;
        Color startColor = fadePanel.color;
        Color endColor = new Color(startColor.r, startColor.g, startColor.b, 0.0f);

        while (elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;
            // Clamping keeps t in 0..1 when the last frame overshoots, e.g. fadeTime 1 and
            // elapsedTime 1.02 gives t 1.
            float t = Mathf.Clamp01(elapsedTime / fadeTime);
            fadePanel.color = Color.Lerp(startColor, endColor, t);
            yield return null;
        }

        // Set explicitly so alpha ends at exactly 0 even when the loop never runs (fadeTime 0 or
        // less).
        fadePanel.color = endColor;
        // Disabling stops the transparent panel from drawing at all.
        fadePanel.enabled = false;
    }
}
