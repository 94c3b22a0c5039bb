/*
 * Plays a confirm sound effect, fades a UI Image up to full opacity over fadeTime seconds, then
 * loads the scene named GameScene. changeScene is the entry point, typically wired to a button,
 * and relies on the AudioSource fetched in Start.
 */
using JetBrains.Annotations;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneFadeOut : MonoBehaviour
{
    // フェードパネルを格納
    public Image fadePanel;
    //フェード時間
    public float fadeTime = 1.0f; // フェードアウトにかかる時間（秒）
    //決定ボタン用SE
    public AudioClip sound1;
    private AudioSource audiosource;

    void Start()
    {
        // An AudioSource must be on this same object, or changeScene throws.
        audiosource = GetComponent<AudioSource>();
    }

    public void changeScene()
    {
        //フェードアウトしてシーン遷移
        StartCoroutine(FadeOutAndLoadScene());
        audiosource.PlayOneShot(sound1);
    }

    public IEnumerator FadeOutAndLoadScene()
    {
        // Enabled first so the fade is visible even if the panel was left disabled, as SceneFadeIn
        // leaves its own panel.
        fadePanel.enabled = true;

        float elapsedTime = 0.0f;
        Color startColor = fadePanel.color;
        Color endColor = new Color(startColor.r, startColor.g, startColor.b, 1.0f);

        while (elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;
            float t = Mathf.Clamp01(elapsedTime / fadeTime);
            fadePanel.color = Color.Lerp(startColor, endColor, t);
            yield return null;
        }

        fadePanel.color = endColor;
        // The load happens only after the fade completes; Unity requires GameScene to be in the
        // build's scene list.
        SceneManager.LoadScene("GameScene");
    }
}
