/*
 * Runs the round from fade-in to results. It waits until the SceneFadeIn panel is disabled and
 * then 1 more second. Next it counts 2, 1, START from a 3-second countdown and sets gameActive,
 * which is the flag CatMove waits on. During the 60-second round it copies CatTouch.score into the
 * score text. Once time runs out it shows FINISH for about 3 seconds and then moves the result
 * board, score and buttons into place. UI is shown and hidden by moving it, with (0, 2000) as the
 * hidden spot.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSceneDirector : MonoBehaviour
{
    //CatTouchに登録されている、”スコア情報を引っ張り出すため”の情報を入れるための空箱を作る
    private CatTouch cattouch;

    /// <summary>
    /// When its fadePanel is disabled, this class starts the pre-countdown delay.
    /// </summary>
    private SceneFadeIn fadeIn;

    //タイムを表示するText
    public Text leftTimeText;

    //スコアを表示するText
    public Text scoreText;

    //カウントダウンを表示するText
    public Text countDownText; 

    //リザルト画面に表示する用のTextクラス
    public Text resultScoreText;

    // リスタートButtonクラス
    public Button restartButton;

    // タイトルButtonクラス
    public Button titleButton;

    /// <summary>
    /// Counts down from 3 to START. Once the round begins, the decrement below pushes it to -1 or
    /// lower.
    /// </summary>
    public float countDown;

    /// <summary>
    /// CatMove reads this on every physics step and does nothing until it is true.
    /// </summary>
    public bool gameActive;

    private float leftTime;

    private int score;

    /// <summary>
    /// This timer is reused. It is a 1 second wait after the fade before counting, and is later
    /// reset to 3 as the FINISH display time.
    /// </summary>
    private float delayTime;

    /// <summary>
    /// Stays true until the pre-countdown delay ends, so the fade check stops placing the text
    /// after that.
    /// </summary>
    private bool limit;

    private GameObject resultBoard;



    // Start is called before the first frame update
    void Start()
    {
        GameObject mainCamera = GameObject.Find("Main Camera");

        this.cattouch = mainCamera.GetComponent<CatTouch>();

        GameObject scenefadein = GameObject.Find("Panel");

        this.fadeIn = scenefadein.GetComponent<SceneFadeIn>();

        this.resultBoard = GameObject.Find("resultboard");

        this.countDown = 3;

        this.gameActive = false;

        this.leftTime = 60;

        this.score = 0;

        this.delayTime = 1;

        this.limit = true;
    }

    // Update is called once per frame
    void Update()
    {
        // SceneFadeInが終了したらCountDownのTextを表示し始めるように操作
        if (this.fadeIn.fadePanel.enabled == false & this.limit == true)
        {
            this.countDownText.transform.position = new Vector3(1180, 420, 0);

            this.delayTime = this.delayTime - Time.deltaTime;
        }

        // This block is active until delayTime is reset to 3 below. From then on countDown stops
        // falling here.
        if (this.delayTime < 0)
        {
            this.limit = false;
            this.countDown -= Time.deltaTime;
            //CountDownのTextを表示し始めるように操作
            if (this.countDown <= 1)
            {
                this.countDownText.transform.position = new Vector3(960, 300, 0);

                this.countDownText.text = "START";
            }
            else
            {
                this.countDownText.transform.position = new Vector3(1180, 420, 0);

                // The cast truncates, and the decrement happens before the text is set. The text
                // therefore reads 2 from below 3 and 1 from below 2, and never shows 3.
                this.countDownText.text = ((int)this.countDown).ToString();
            }
        }

        // This window catches the frame the countdown crosses zero, even a frame of up to a
        // second. The decrement moves it to -1 or below so the block never fires again.
        if(this.countDown <= 0 & this.countDown > -1)
        {
            this.countDown--;

            this.countDownText.transform.position = new Vector3(0, 2000, 0);

            this.gameActive = true;

            // Sets the length of the FINISH phase, which starts when leftTime reaches 0.
            this.delayTime = 3;
        }

        if (this.gameActive == true)
        {
            this.leftTime -= Time.deltaTime;

            // The score is copied here, not added up. The clamp below keeps the display from going
            // negative.
            this.score = this.cattouch.score;

            if (this.leftTime < 0)
            {
                this.leftTime = 0;
            }

            if (this.score < 0)
            {
                this.score = 0;
            }

            // The cast truncates, so 59.7 seconds left shows as 59.
            this.leftTimeText.text = "じかん: " + ((int)this.leftTime).ToString();

            this.scoreText.text = "こうふくど: " + this.score.ToString();
        }
     
        // leftTime only falls while gameActive is true, so this runs only after the 60 seconds
        // have been played. Clearing gameActive also freezes CatMove.
        if (this.leftTime <= 0)
        {
            this.gameActive = false;

            this.delayTime -= Time.deltaTime;

            if (this.delayTime < 3 & this.delayTime > 0)
            {
                this.countDownText.text = "FINISH";

                this.countDownText.transform.position = new Vector3(960, 300, 0);
            }
            else if (this.delayTime < 0)
            {
                //タイマーを下す
                this.countDownText.transform.position = new Vector3(0, 2000, 0);

                //ボードを降ろす
                this.resultBoard.transform.position = new Vector3(0, 0, 0);

                // This shows the last score copied while the round was active.
                this.resultScoreText.text = this.score.ToString();

                this.resultScoreText.transform.position = new Vector3(960, 600, 0);

                this.restartButton.transform.position = new Vector3(960, 400, 0);

                this.titleButton.transform.position = new Vector3(960, 300, 0);
            }
        }
    }
}
