/*
 * Runs a repeating cycle for this object while the game is active. It rises 0.02 per physics step
 * from 0.5 to 1.5 s, falls from 3 to 4 s, and restarts the clock after 5 s. The public time is
 * also read by CatDirector.
 */
using UnityEngine;

public class CatMove : MonoBehaviour
{
    //GameSceneDirectorをうつす空箱を準備
    GameSceneDirector gameSceneDirector;

    Vector3 catPosition;

    public float time;

    // Start is called before the first frame update
    void Start()
    {
        GameObject gamesceneDirector = GameObject.Find("GameSceneDirector");

        this.gameSceneDirector = gamesceneDirector.GetComponent<GameSceneDirector>();

        this.catPosition = transform.position;

        time = 0;
    }

    void FixedUpdate()
    {
        if (this.gameSceneDirector.gameActive) { 
            if (time > 0.5 & time < 1.5)
            {
                transform.position += new Vector3(0, 0.02f, 0);
            }
            else if (time > 3 & time <= 4)
            {
                transform.position -= new Vector3(0, 0.02f, 0);
            }
            else if (time > 5)
            {
                 // The reset comes before the increment below, so the new cycle starts at one
                 // step's delta rather than at 0.
                 time = 0;
            }

            time += Time.deltaTime;
        }

    }
}
