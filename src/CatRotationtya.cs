/*
 * Mirrors the object horizontally each frame so it faces the mouse side of the screen, using 480
 * pixels as the dividing line.
 */
using UnityEngine;

public class CatRotationtya : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
        
    {
        Vector3 mousePosition = Input.mousePosition;
        Vector3 scale = this.gameObject.transform.localScale;

        // Input.mousePosition is in screen pixels, so x 600 gives scale.x -1 (flipped) and x 300
        // gives 1, while y and z scale stay as they were.
        if(mousePosition.x > 480.0f)
        {
            scale.x = -1;
            this.gameObject.transform.localScale = scale;
        }
        else
        {
            scale.x = 1;
            this.gameObject.transform.localScale = scale;
        }
    }
}
