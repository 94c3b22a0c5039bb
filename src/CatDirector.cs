/*
 * Picks one of thirteen fixed layouts at random and moves the thirteen cat objects into it, using
 * the clock of the CatMove on the object named nekonade sironeko. Start looks up each cat by name
 * and that one CatMove. FixedUpdate then checks the clock on every physics step. While the clock
 * is at most 0.4 it rolls a number from 0 to 12. It then writes an absolute position to every cat.
 * Each layout is the same set of thirteen points with the cats shifted round by the rolled number,
 * so no two cats ever share a point.
 */
using UnityEngine;

public class CatDirector : MonoBehaviour
{
    /// <summary>
    /// The order of these thirteen fields, from siro to tya2, is the rotation order that every
    /// switch case follows. Index 0 is siro and index 12 is tya2.
    /// </summary>
    GameObject siro;

    GameObject siro1;

    GameObject kuro;

    GameObject kuro1;

    GameObject mike;

    GameObject mike1;

    GameObject mike2;

    GameObject buti;

    GameObject buti1;

    GameObject buti2;

    GameObject tya;

    GameObject tya1;

    GameObject tya2;

    /// <summary>
    /// This is the only clock checked here. It is the CatMove on nekonade sironeko, not one per
    /// cat.
    /// </summary>
    CatMove catmove;

    /// <summary>
    /// Holds the rolled layout index 0..12. It is set in FixedUpdate and read only by the switch
    /// there.
    /// </summary>
    int num;


    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns null when no active object has the name. The position writes in
        // FixedUpdate would then throw for that cat.
        this.siro = GameObject.Find("nekonade sironeko");

        this.siro1 = GameObject.Find("nekonade sironeko1");

        this.kuro = GameObject.Find("nekonade kuroneko");

        this.kuro1 = GameObject.Find("nekonade kuroneko1");

        this.mike = GameObject.Find("nekonade mikeneko");

        this.mike1 = GameObject.Find("nekonade mikeneko1");

        this.mike2 = GameObject.Find("nekonade mikeneko2");

        this.buti = GameObject.Find("nekonade kurobuti");

        this.buti1 = GameObject.Find("nekonade kurobuti1");

        this.buti2 = GameObject.Find("nekonade kurobuti2");

        this.tya = GameObject.Find("nekonade tyatora");

        this.tya1 = GameObject.Find("nekonade tyatora1");

        this.tya2 = GameObject.Find("nekonade tyatora2");

        // This is the same object as siro. Its CatMove time decides when a new layout is rolled.
        GameObject catcontroller = GameObject.Find("nekonade sironeko");

        this.catmove = catcontroller.GetComponent<CatMove>();

        num = 0;
        
    }

    /// <summary>
    /// Runs on the physics step. CatMove only advances time while gameActive is true, so before the
    /// round starts time stays 0 and a new layout is rolled on every step.
    /// </summary>
    private void FixedUpdate()
    {
        // The window is inclusive and time rises in steps, so several steps fall inside it after
        // each reset to 0. Only the layout from the last of them stays. The window closes before
        // CatMove starts its rise at 0.5.
        if(catmove.time <= 0.4)
        {
            // With int arguments Random.Range excludes the upper bound. The result is 0..12, one
            // value per case, so the switch has no default.
            num = Random.Range(0, 13);

            // Case n puts the cat at list index (n + k) mod 13 on slot k. Example: case 2 puts
            // kuro, index 2, on slot 0, and siro, index 0, on slot (0 - 2) mod 13 = 11, which is
            // (2.75,-1.75).
            switch (num)
            {
                // The slots form a 3 by 3 grid at x -5.5, 0, 5.5 and y 2, -0.5, -3. Four more
                // points sit at the centres of its squares, for example 2.75 = 5.5 / 2 and 0.75 =
                // (2 + -0.5) / 2.
                case 0:
                    // Every case uses the slots in this order: 0 (5.5,2), 1 (-5.5,2), 2 (5.5,-3),
                    // 3 (-5.5,-3), 4 (0,-0.5), 5 (5.5,-0.5), 6 (-5.5,-0.5), 7 (0,2), 8
                    // (2.75,0.75), 9 (-2.75,0.75), 10 (0,-3), 11 (2.75,-1.75), 12 (-2.75,-1.75).
                    // Shift 0 puts each cat on the slot of its own index.
                    this.siro.transform.position = new Vector3(5.5f, 2, 0);
                    this.siro1.transform.position = new Vector3(-5.5f, 2, 0);
                    this.kuro.transform.position = new Vector3(5.5f, -3, 0);
                    this.kuro1.transform.position = new Vector3(-5.5f, -3, 0);
                    this.mike.transform.position = new Vector3(0, -0.5f, 0);
                    this.mike1.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.mike2.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.buti.transform.position = new Vector3(0, 2, 0);
                    this.buti1.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.buti2.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.tya.transform.position = new Vector3(0, -3, 0);
                    this.tya1.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.tya2.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 1: siro1 takes slot 0, and siro wraps to slot 12 at (-2.75,-1.75) as the
                // last write of this case.
                case 1:
                    this.siro1.transform.position = new Vector3(5.5f, 2, 0);
                    this.kuro.transform.position = new Vector3(-5.5f, 2, 0);
                    this.kuro1.transform.position = new Vector3(5.5f, -3, 0);
                    this.mike.transform.position = new Vector3(-5.5f, -3, 0);
                    this.mike1.transform.position = new Vector3(0, -0.5f, 0);
                    this.mike2.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.buti.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.buti1.transform.position = new Vector3(0, 2, 0);
                    this.buti2.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.tya.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.tya1.transform.position = new Vector3(0, -3, 0);
                    this.tya2.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.siro.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 2: kuro leads at (5.5,2). siro and siro1 wrap to slots 11 and 12, the two
                // lower centre points.
                case 2:
                    this.kuro.transform.position = new Vector3(5.5f, 2, 0);
                    this.kuro1.transform.position = new Vector3(-5.5f, 2, 0);
                    this.mike.transform.position = new Vector3(5.5f, -3, 0);
                    this.mike1.transform.position = new Vector3(-5.5f, -3, 0);
                    this.mike2.transform.position = new Vector3(0, -0.5f, 0);
                    this.buti.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.buti1.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.buti2.transform.position = new Vector3(0, 2, 0);
                    this.tya.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.tya1.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.tya2.transform.position = new Vector3(0, -3, 0);
                    this.siro.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.siro1.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 3: buti lands on the grid centre (0,-0.5), tya on the top middle (0,2) and
                // siro on the bottom middle (0,-3). kuro wraps to slot 12.
                case 3:
                    this.kuro1.transform.position = new Vector3(5.5f, 2, 0);
                    this.mike.transform.position = new Vector3(-5.5f, 2, 0);
                    this.mike1.transform.position = new Vector3(5.5f, -3, 0);
                    this.mike2.transform.position = new Vector3(-5.5f, -3, 0);
                    this.buti.transform.position = new Vector3(0, -0.5f, 0);
                    this.buti1.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.buti2.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.tya.transform.position = new Vector3(0, 2, 0);
                    this.tya1.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.tya2.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.siro.transform.position = new Vector3(0, -3, 0);
                    this.siro1.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.kuro.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 4: mike is first. The middle-column slots 4, 7 and 10 go to buti1, tya1
                // and siro1.
                case 4:
                    this.mike.transform.position = new Vector3(5.5f, 2, 0);
                    this.mike1.transform.position = new Vector3(-5.5f, 2, 0);
                    this.mike2.transform.position = new Vector3(5.5f, -3, 0);
                    this.buti.transform.position = new Vector3(-5.5f, -3, 0);
                    this.buti1.transform.position = new Vector3(0, -0.5f, 0);
                    this.buti2.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.tya.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.tya1.transform.position = new Vector3(0, 2, 0);
                    this.tya2.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.siro.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.siro1.transform.position = new Vector3(0, -3, 0);
                    this.kuro.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.kuro1.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 5: buti2 takes the centre. mike, index 4, wraps to slot 12 because (4 - 5)
                // mod 13 = 12.
                case 5:
                    this.mike1.transform.position = new Vector3(5.5f, 2, 0);
                    this.mike2.transform.position = new Vector3(-5.5f, 2, 0);
                    this.buti.transform.position = new Vector3(5.5f, -3, 0);
                    this.buti1.transform.position = new Vector3(-5.5f, -3, 0);
                    this.buti2.transform.position = new Vector3(0, -0.5f, 0);
                    this.tya.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.tya1.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.tya2.transform.position = new Vector3(0, 2, 0);
                    this.siro.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.siro1.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.kuro.transform.position = new Vector3(0, -3, 0);
                    this.kuro1.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.mike.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 6: mike2 leads, tya takes the centre and siro takes the top middle (0,2).
                case 6:
                    this.mike2.transform.position = new Vector3(5.5f, 2, 0);
                    this.buti.transform.position = new Vector3(-5.5f, 2, 0);
                    this.buti1.transform.position = new Vector3(5.5f, -3, 0);
                    this.buti2.transform.position = new Vector3(-5.5f, -3, 0);
                    this.tya.transform.position = new Vector3(0, -0.5f, 0);
                    this.tya1.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.tya2.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.siro.transform.position = new Vector3(0, 2, 0);
                    this.siro1.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.kuro.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.kuro1.transform.position = new Vector3(0, -3, 0);
                    this.mike.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.mike1.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 7: buti leads. The middle column gets tya1 at (0,-0.5), siro1 at (0,2) and
                // mike at (0,-3).
                case 7:
                    this.buti.transform.position = new Vector3(5.5f, 2, 0);
                    this.buti1.transform.position = new Vector3(-5.5f, 2, 0);
                    this.buti2.transform.position = new Vector3(5.5f, -3, 0);
                    this.tya.transform.position = new Vector3(-5.5f, -3, 0);
                    this.tya1.transform.position = new Vector3(0, -0.5f, 0);
                    this.tya2.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.siro.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.siro1.transform.position = new Vector3(0, 2, 0);
                    this.kuro.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.kuro1.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.mike.transform.position = new Vector3(0, -3, 0);
                    this.mike1.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.mike2.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 8: buti1 leads, and buti, one index lower, wraps to the last slot
                // (-2.75,-1.75).
                case 8:
                    this.buti1.transform.position = new Vector3(5.5f, 2, 0);
                    this.buti2.transform.position = new Vector3(-5.5f, 2, 0);
                    this.tya.transform.position = new Vector3(5.5f, -3, 0);
                    this.tya1.transform.position = new Vector3(-5.5f, -3, 0);
                    this.tya2.transform.position = new Vector3(0, -0.5f, 0);
                    this.siro.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.siro1.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.kuro.transform.position = new Vector3(0, 2, 0);
                    this.kuro1.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.mike.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.mike1.transform.position = new Vector3(0, -3, 0);
                    this.mike2.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.buti.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 9: siro lands on the centre because (0 - 9) mod 13 = 4, and kuro1 takes
                // the top middle (0,2).
                case 9:
                    this.buti2.transform.position = new Vector3(5.5f, 2, 0);
                    this.tya.transform.position = new Vector3(-5.5f, 2, 0);
                    this.tya1.transform.position = new Vector3(5.5f, -3, 0);
                    this.tya2.transform.position = new Vector3(-5.5f, -3, 0);
                    this.siro.transform.position = new Vector3(0, -0.5f, 0);
                    this.siro1.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.kuro.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.kuro1.transform.position = new Vector3(0, 2, 0);
                    this.mike.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.mike1.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.mike2.transform.position = new Vector3(0, -3, 0);
                    this.buti.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.buti1.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 10: tya leads. siro drops to slot 3, the bottom left corner (-5.5,-3).
                case 10:
                    this.tya.transform.position = new Vector3(5.5f, 2, 0);
                    this.tya1.transform.position = new Vector3(-5.5f, 2, 0);
                    this.tya2.transform.position = new Vector3(5.5f, -3, 0);
                    this.siro.transform.position = new Vector3(-5.5f, -3, 0);
                    this.siro1.transform.position = new Vector3(0, -0.5f, 0);
                    this.kuro.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.kuro1.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.mike.transform.position = new Vector3(0, 2, 0);
                    this.mike1.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.mike2.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.buti.transform.position = new Vector3(0, -3, 0);
                    this.buti1.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.buti2.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 11: tya1 leads, siro is slot 2 at (5.5,-3) and kuro holds the centre.
                case 11:
                    this.tya1.transform.position = new Vector3(5.5f, 2, 0);
                    this.tya2.transform.position = new Vector3(-5.5f, 2, 0);
                    this.siro.transform.position = new Vector3(5.5f, -3, 0);
                    this.siro1.transform.position = new Vector3(-5.5f, -3, 0);
                    this.kuro.transform.position = new Vector3(0, -0.5f, 0);
                    this.kuro1.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.mike.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.mike1.transform.position = new Vector3(0, 2, 0);
                    this.mike2.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.buti.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.buti1.transform.position = new Vector3(0, -3, 0);
                    this.buti2.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.tya.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
                // Shift 12, the last: tya2 leads and siro follows on slot 1. Case 0 would move
                // every cat on by one more slot.
                case 12:
                    this.tya2.transform.position = new Vector3(5.5f, 2, 0);
                    this.siro.transform.position = new Vector3(-5.5f, 2, 0);
                    this.siro1.transform.position = new Vector3(5.5f, -3, 0);
                    this.kuro.transform.position = new Vector3(-5.5f, -3, 0);
                    this.kuro1.transform.position = new Vector3(0, -0.5f, 0);
                    this.mike.transform.position = new Vector3(5.5f, -0.5f, 0);
                    this.mike1.transform.position = new Vector3(-5.5f, -0.5f, 0);
                    this.mike2.transform.position = new Vector3(0, 2, 0);
                    this.buti.transform.position = new Vector3(2.75f, 0.75f, 0);
                    this.buti1.transform.position = new Vector3(-2.75f, 0.75f, 0);
                    this.buti2.transform.position = new Vector3(0, -3, 0);
                    this.tya.transform.position = new Vector3(2.75f, -1.75f, 0);
                    this.tya1.transform.position = new Vector3(-2.75f, -1.75f, 0);
                    break;
            }
        }
    }
}
