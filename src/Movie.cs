using UnityEngine;
using Rewired;
using UnityEngine.Video;

public class Movie : MonoBehaviour
{
    GameController gc;
    public VideoPlayer videoPlayer;
    public AudioSource myAudio;

    void Awake()
    {
        gc = GameController.gameController;
        videoPlayer = this.GetComponent<VideoPlayer>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Only the attract level keeps this object; any other level type disables it at start, so
        // its Update never runs there.
        if (gc.levelType != "Attract")
        {
            gameObject.SetActive(false);
        }
    }

    public void PlayMovie()
    {



    }

    public void PauseMovie()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }
}
