/*
 * Keeps a flag that goes true when a 2D trigger is entered and false when one is exited.
 */
using UnityEngine;

public class CatHit : MonoBehaviour
{
    public bool hit;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        hit = true;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        hit = false;
    }
}
