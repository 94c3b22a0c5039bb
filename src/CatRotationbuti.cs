using UnityEngine;

/// <summary>
/// Mirrors the sprite toward the cursor. The threshold is a raw screen pixel x value, so it shifts
/// with resolution.
/// </summary>
public class CatRotationbuti : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePosition = Input.mousePosition;

        Vector3 scale = this.gameObject.transform.localScale;

        // Right of 1700 px flips the sprite. Setting scale.x to ±1 throws away any other x scale.
        if (mousePosition.x > 1700)
        {
            scale.x = -1f;
            this.gameObject.transform.localScale = scale;
        }
        else
        {
            scale.x = 1f;
            this.gameObject.transform.localScale = scale;
        }
    }
}
