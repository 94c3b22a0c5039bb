/*
 * Fades the screen out and then loads TitleScene. changeScene starts a coroutine, and the hit
 * sound plays as the fade starts. The coroutine enables the panel and moves its alpha from its
 * current value to 1 over fadeTime, one step per frame. It then sets the final colour and loads
 * the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NextTitleFadeOut : MonoBehaviour
{
    //フェードアウトにかかる時間
    public float fadeTime = 1.0f;

    //フェード中にスクリーンを隠すパネル
    public Image fadePanel;

    //SEの音声を格納するための変数をInspectorウィンドウに表示
    public AudioClip sound1;

    AudioSource audiosource;

    // Start is called before the first frame update
    void Start()
    {
        this.audiosource = GetComponent<AudioSource>();
    }

    public void changeScene()
    {
        // Example: from alpha 0 with fadeTime 1 and frames of 0.25 s, alpha goes 0.25, 0.5, 0.75,
        // 1 and then the scene loads. A fadeTime of 0 or less skips the loop and loads at once.
        StartCoroutine(FadeOutAndLoadScene());

        //音を再生する
        audiosource.PlayOneShot(sound1);
    }

    //フェードアウトして別のシーンを読み込むコルーチン
    public IEnumerator FadeOutAndLoadScene()
    {
        // フェードパネルを表示する
        fadePanel.enabled = true;


        // フェードアウトの進行状況を管理するタイマー
        float elapsedTime = 0f;

        // フェードパネルの初期の色
        Color startColor = fadePanel.color;

        //フェードパネルの最終的な色
        Color endColor = new Color(startColor.r, startColor.g, startColor.b, 1f);


        // フェードアウトが終わるまで処理を繰り返す
        while (elapsedTime < fadeTime)
        {
            // 経過時間を更新する
            elapsedTime += Time.deltaTime;

            // フェード時間で割ってパーセントを計算（0～1）
            float t = Mathf.Clamp01(elapsedTime / fadeTime);

            // 現在のフェードパネルの色を計算し、それを適用する
            fadePanel.color = Color.Lerp(startColor, endColor, t);

            // 次のフレームまで待つ
            yield return null;
        }

        // 最終的なフェードパネルの色を設定し、フェードアウトを完全にする
        fadePanel.color = endColor;

        //別のシーンをロードして、現在のシーンを置き換える
        SceneManager.LoadScene("TitleScene");
    }

}
