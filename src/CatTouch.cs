/*
 * Turns left clicks into score. Each click is raycast into 2D physics, and the tag of the hit
 * object picks an amount. Nine Nomal tags add 100, two Hi tags add 500, and two Low tags subtract
 * 500 with a floor of 0 and play the scolding sound. A click scores only while the CatHit on
 * nekonade sironeko reports hit. Each tag has its own flag, closed after it scores and reopened in
 * every frame where hit is false. GameSceneDirector copies the score for display.
 */
using UnityEngine;

public class CatTouch : MonoBehaviour
{
    private GameObject clickedGameObject;

    //cathitの読み取り
    private CatHit cathit;

    //連打制限用のbool
    bool nomalLimit;
    /// <summary>
    /// nomalLimit1 to nomalLimit8 gate the tags Nomal1 to Nomal8 in the same way nomalLimit gates
    /// Nomal.
    /// </summary>
    bool nomalLimit1;
    bool nomalLimit2;
    bool nomalLimit3;
    bool nomalLimit4;
    bool nomalLimit5;
    bool nomalLimit6;
    bool nomalLimit7;
    bool nomalLimit8;
    /// <summary>
    /// hi and hi1 gate the Hi and Hi1 tags, and low and low1 gate Low and Low1, under the same open
    /// and close rule.
    /// </summary>
    bool hi;
    bool hi1;
    bool low;
    bool low1;


    /// <summary>
    /// GameSceneDirector reads this each frame while the round is active. Only the Low branches
    /// bound it, at 0 from below.
    /// </summary>
    public int score;

    //SEの音声を格納するための変数をInspectorウィンドウに表示
    public AudioClip sound1;   // 猫をクリックしたときSE(たたく音)
    public AudioClip sound2;   // bombをクリックしたときSE(叱る音)

    AudioSource audioSource;   // AudioSourceを格納するための変数


    void Start ()
    {
        
        // The hit flag of this one CatHit gates scoring for every tag, whatever object was
        // clicked.
        GameObject catcontroller = GameObject.Find("nekonade sironeko");

        this.cathit = catcontroller.GetComponent<CatHit>();

        // All flags start open, so the first qualifying click on each tag scores.
        nomalLimit = true;
        nomalLimit1 = true;
        nomalLimit2 = true;
        nomalLimit3 = true;
        nomalLimit4 = true;
        nomalLimit5 = true;
        nomalLimit6 = true;
        nomalLimit7 = true;
        nomalLimit8 = true;
        hi = true;
        hi1 = true;
        low = true;
        low1 = true;

        this.score = 0;

        // AudioSourceコンポーネントを取得して、変数audioSouceに格納
        audioSource = GetComponent<AudioSource>();
    }

    void Update ()
    {

        // Only the frame the button goes down counts, so holding the button down scores once.
        if (Input.GetMouseButtonDown(0))
        {
            // Builds a ray from the main camera through the cursor. Its origin and direction feed
            // the 2D raycast below.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // rayhitに何かヒットしたオブジェクトの情報が入る
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

            // 何かヒットしたオブジェクトがあったら、処理を始める
            if ( hit )
            {
                // 今ヒットしたオブジェクトの情報をclickd.GameObjectに格納
                this.clickedGameObject = hit.transform.gameObject;
                
                //Nomalタグと接触判定
                if (this.clickedGameObject.tag == "Nomal" && cathit.hit == true && nomalLimit == true)
                {
                    // The flag closes on the first scoring click. Example: three clicks on a Nomal
                    // object while hit stays true give 100, not 300.
                    nomalLimit = false;
                    this.score += 100;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }


                //Nomal1タグと接触判定
                if (this.clickedGameObject.tag == "Nomal1" && cathit.hit == true && nomalLimit1 == true)
                {
                    nomalLimit1 = false;
                    this.score += 100;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }

                //Nomal2タグと接触判定
                if (this.clickedGameObject.tag == "Nomal2" && cathit.hit == true && nomalLimit2 == true)
                {
                    nomalLimit2 = false;
                    this.score += 100;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }

                //Nomal3タグと接触判定
                if (this.clickedGameObject.tag == "Nomal3" && cathit.hit == true && nomalLimit3 == true)
                {
                    nomalLimit3 = false;
                    this.score += 100;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }

                //Nomal4タグと接触判定
                if (this.clickedGameObject.tag == "Nomal4" && cathit.hit == true && nomalLimit4 == true)
                {
                    nomalLimit4 = false;
                    this.score += 100;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }


                //Nomal5タグと接触判定
                if (this.clickedGameObject.tag == "Nomal5" && cathit.hit == true && nomalLimit5 == true)
                {
                    nomalLimit5 = false;
                    this.score += 100;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }

                //Nomal6タグと接触判定
                if (this.clickedGameObject.tag == "Nomal6" && cathit.hit == true && nomalLimit6 == true)
                {
                    this.score += 100;
                    nomalLimit6 = false;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }

                //Nomal7タグと接触判定
                if (this.clickedGameObject.tag == "Nomal7" && cathit.hit == true && nomalLimit7 == true)
                {
                    this.score += 100;
                    nomalLimit7 = false;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }

                //Nomal8タグと接触判定
                if (this.clickedGameObject.tag == "Nomal8" && cathit.hit == true && nomalLimit8 == true)
                {
                    this.score += 100;
                    nomalLimit8 = false;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }

                //Hiタグと接触判定
                if (this.clickedGameObject.tag == "Hi" && cathit.hit == true && hi == true)
                {
                    // Hi tags are worth five Nomal clicks. The flag still limits each to once per
                    // hit period.
                    this.score += 500;
                    hi = false;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }

                //Hi1タグと接触判定
                if (this.clickedGameObject.tag == "Hi1" && cathit.hit == true && hi1 == true)
                {
                    this.score += 500;
                    hi1 = false;
                    //音を再生する
                    audioSource.PlayOneShot(sound1);
                }


                //Lowタグと接触判定
                if (this.clickedGameObject.tag == "Low" && cathit.hit == true && low == true)
                {
                    // Example: a score of 300 minus 500 gives -200, which is clamped to 0. A Low
                    // click can only remove what has been earned.
                    this.score -= 500;
                    low = false;
                    if (this.score < 0)
                    {
                        this.score = 0;
                    }
                    //音を再生する
                    audioSource.PlayOneShot(sound2);
                }

                //Low1タグと接触判定
                if (this.clickedGameObject.tag == "Low1" && cathit.hit == true && low1 == true)
                {
                    this.score -= 500;
                    low1 = false;
                    if (this.score < 0)
                    {
                        this.score = 0;
                    }
                    //音を再生する
                    audioSource.PlayOneShot(sound2);
                }
            }
        }

        //判定終了後、trueに戻す
        if (cathit.hit==false)
        {
            // This runs every frame, click or not, so all flags reopen as soon as the shared
            // CatHit leaves its trigger.
            nomalLimit = true;
            nomalLimit1 = true;
            nomalLimit2 = true;
            nomalLimit3 = true;
            nomalLimit4 = true;
            nomalLimit5 = true;
            nomalLimit6 = true;
            nomalLimit7 = true;
            nomalLimit8 = true;
            hi = true;
            hi1 = true;
            low = true;
            low1 = true;
        }
    }

}
