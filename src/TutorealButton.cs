/*
 * Swaps between a tutorial view and the start button by moving objects into view or parking them
 * far off-screen at 2000,2000, playing a sound on each swap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorealButton : MonoBehaviour
{
    private GameObject tutoreal;
    public  Button back;
    public Button start;

    public AudioClip sound1;
    private AudioSource audiosource;

    // Start is called before the first frame update
    void Start()
    {
        audiosource = GetComponent<AudioSource>();
        // Find returns null if no active object has this name, and Tutoreal and Back would then
        // throw.
        tutoreal = GameObject.Find("nekonade tutoreal");
    }

    public void Tutoreal()
    {
        audiosource.PlayOneShot(sound1);
        tutoreal.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
        back.transform.position = new Vector3(960.0f, 50.0f, 0.0f);
        start.transform.position = new Vector3(2000.0f, 2000.0f, 0.0f);
    }

    public void Back()
    {
        audiosource.PlayOneShot(sound1);
        tutoreal.transform.position = new Vector3(2000.0f,2000.0f, 0.0f);
        back.transform.position = new Vector3(2000.0f, 2000.0f, 0.0f);
        start.transform.position = new Vector3(960.0f,230.0f, 0.0f);
    }
}
