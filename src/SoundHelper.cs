/*
 * Manages one pooled audio object: it resets itself for reuse, counts down the time left in its
 * clip, follows an optional playfield object and fades its volume in and out. It recycles itself
 * when a non-looping clip ends. Under gc.activePooling the GameObject is not deactivated;
 * FakeSetActive and FakeSetInactive instead switch the AudioSource and the entry in
 * gc.soundHelperList. UpdateSoundHelper is not a Unity message, so it runs only when called each
 * frame. It also keeps the audio handler's soundsPlaying and soundsPlayingRecently sets current.
 */
using UnityEngine;
using System.Collections;

public class SoundHelper : MonoBehaviour
{
    public GameController gc;
    public AudioSource audioSource;
    public GameObject go;
    public Transform tr;
    public bool twoDSound;
    public bool noSlowdown;
    public float originalPitch;
    public string clipName;
    public string realClipName;
    /// <summary>
    /// −1 means no fade; from 0 upward the field counts 60 fps frames since the fade began.
    /// fadeOutStreaming works the same way.
    /// </summary>
    public float fadeOut = -1;
    public float fadeOutStreaming = -1;
    public bool fadeIn;
    public float delayBeforeOthersCanPlay;
    /// <summary>
    /// Seconds left in the current clip; −1 means the clip is not being tracked.
    /// </summary>
    public float clipLength = -1;
    public int clipTicks;
    /// <summary>
    /// Time since the sound started, counted only up to 0.1 seconds.
    /// </summary>
    public float currentTime;
    public bool looping;
    public bool stopOnDeath;
    public string playOnEnd;
    public string playOnStop;
    public PlayfieldObject playfieldObject;
    public float playOnEndTime;
    public float originalVol;
    public float preSettingsVol;
    public bool fakeActive;
    public bool musicEffect;
    public bool destroying;
    /// <summary>
    /// awoken makes RealAwake run once even if it is called before Awake; doTempAwake marks the
    /// one-frame activation used while loading.
    /// </summary>
    bool awoken;
    bool doTempAwake;

    void Awake()
    {
        if (!awoken)
        {
            RealAwake();
        }
    }

    public void RealAwake()
    {
        if (awoken)
        {
            return;
        }

        awoken = true;
        audioSource = GetComponent<AudioSource>();
        go = gameObject;
        tr = transform;

        gc = GameController.gameController;
        // With active pooling the AudioSource starts disabled until FakeSetActive enables it.
        if (gc.activePooling)
        {
            audioSource.enabled = false;
        }

        TempAwake();
    }

    /// <summary>
    /// Before the game finishes loading, the object is switched on for one frame and then off again
    /// by TempAwake2.
    /// </summary>
    public void TempAwake()
    {
        if (!gc.loadComplete)
        {
            doTempAwake = true;
            go.SetActive(true);
            StartCoroutine(TempAwake2());
        }
    }

    IEnumerator TempAwake2()
    {
        yield return null;

        go.SetActive(false);
        doTempAwake = false;
    }

    public void DoEnable()
    {
        // Skipped during that loading frame, so the helper is neither registered nor reset.
        if (doTempAwake)
        {
            return;
        }

        // With active pooling, FakeSetActive does the registration instead.
        if (!gc.activePooling)
        {
            gc.soundHelperList.Add(this);
        }

        // Restores per-play defaults so that no setting from the previous sound carries over.
        twoDSound = false;
        noSlowdown = false;
        originalPitch = 1;
        clipName = "";
        realClipName = "";
        playfieldObject = null;
        fadeOut = -1;
        fadeOutStreaming = -1;
        delayBeforeOthersCanPlay = 0;
        clipLength = -1;
        clipTicks = 0;
        currentTime = 0;
        looping = false;
        stopOnDeath = false;
        audioSource.maxDistance = 25;
        playOnEnd = "";
        playOnStop = "";
        playOnEndTime = 0;
        fadeIn = false;
        originalVol = 1;
        destroying = false;
    }

    void OnDisable()
    {
        // destroying stops UpdateSoundHelper from recycling an object that is already being
        // disabled.
        destroying = true;

        gc.soundHelperList.Remove(this);
    }

    public void FakeSetActive()
    {
        fakeActive = true;

        gc.soundHelperList.Add(this);

        audioSource.enabled = true;

        DoEnable();
    }

    public void FakeSetInactive()
    {
        fakeActive = false;

        audioSource.enabled = false;

        // Runs the same teardown as a real disable.
        OnDisable();
    }

    public void UpdateSoundHelper()
    {
        // Counts unscaled time, by dividing by timeScale, for the first 0.1 seconds, then removes
        // clipName from soundsPlayingRecently. Paused frames are skipped, which avoids dividing by
        // zero.
        if (currentTime < 0.1f && Time.timeScale != 0)
        {
            currentTime += Time.deltaTime * (1 / Time.timeScale);

            if (currentTime >= 0.1f)
            {
                gc.audioHandler.soundsPlayingRecently.Remove(clipName);
            }
        }

        if (playfieldObject != null)
        {
            // Follows the attached object on the z = 0 plane.
            tr.position = new Vector3(playfieldObject.tr.position.x, playfieldObject.tr.position.y, 0);

            // In split screen, a sound closer to another player's camera is moved to the same
            // offset around player 1's camera, so its position relative to the nearest camera is
            // kept.
            if (gc.splitScreen)
            {
                if (gc.coopMode)
                {
                    float dist1 = Vector3.Distance(gc.playerAgent.agentCamera.tr.position, tr.position);
                    float dist2 = Vector3.Distance(gc.playerAgent2.agentCamera.tr.position, tr.position);

                    if (dist2 < dist1)
                    {
                        float xDif = tr.position.x - gc.playerAgent2.agentCamera.tr.position.x;
                        float yDif = tr.position.y - gc.playerAgent2.agentCamera.tr.position.y;

                        tr.position = new Vector3(gc.playerAgent.agentCamera.tr.position.x + xDif, gc.playerAgent.agentCamera.tr.position.y + yDif, 0);
                    }
                }
                else if (gc.fourPlayerMode)
                {
                    Agent closestPlayer = gc.playerAgent;
                    float originalDist1 = Vector3.Distance(gc.playerAgent.agentCamera.tr.position, tr.position);
                    float originalDist2 = originalDist1;

                    float dist2 = Vector3.Distance(gc.playerAgent2.agentCamera.tr.position, tr.position);

                    if (dist2 < originalDist2)
                    {
                        originalDist2 = dist2;

                        closestPlayer = gc.playerAgent2;
                    }

                    float dist3 = Vector3.Distance(gc.playerAgent3.agentCamera.tr.position, tr.position);

                    if (dist3 < originalDist2)
                    {
                        originalDist2 = dist3;

                        closestPlayer = gc.playerAgent3;
                    }

                    // Player 4 is left out in three-player sessions.
                    if (!gc.sessionDataBig.threePlayer)
                    {
                        float dist4 = Vector3.Distance(gc.playerAgent4.agentCamera.tr.position, tr.position);

                        if (dist4 < originalDist2)
                        {
                            originalDist2 = dist4;

                            closestPlayer = gc.playerAgent4;
                        }
                    }

                    if (originalDist2 < originalDist1)
                    {
                        float xDif = tr.position.x - closestPlayer.agentCamera.tr.position.x;
                        float yDif = tr.position.y - closestPlayer.agentCamera.tr.position.y;

                        tr.position = new Vector3(gc.playerAgent.agentCamera.tr.position.x + xDif, gc.playerAgent.agentCamera.tr.position.y + yDif, 0);
                    }
                }
            }
        }

        // During streaming transitions a fade-out starts once. A finished fade mutes the source
        // and stops a sound that was already fading out, and afterwards a muted source is restored
        // to originalVol.
        if (gc.streamingWorld)
        {
            if (gc.mainGUI.faderReal.fadingOutStreaming)
            {
                if (fadeOutStreaming == -1)
                {
                    fadeOutStreaming = 0;
                }
            }
            else if (gc.mainGUI.faderReal.fadedOutStreaming)
            {
                audioSource.volume = 0;
                fadeIn = false;

                if (fadeOut != -1)
                {
                    gc.audioHandler.Stop(playfieldObject, clipName);
                }

                fadeOut = -1;
                fadeOutStreaming = -1;
            }
            else if (audioSource.volume == 0 && originalVol != 0)
            {
                fadeIn = true;
                audioSource.volume = originalVol;
            }
        }

        if (fadeOut >= 0)
        {
            float volNum = 1;

            if (gc.debugMode)
            {
                volNum *= 0.8f;
            }
            else
            {
                volNum *= gc.SFXVolume / 100;
            }

            // At SFXVolume 100, volume falls by 0.1 per 60 fps frame, and the sound is stopped
            // when the counter reaches 10, about 0.17 seconds.
            audioSource.volume -= volNum * Time.deltaTime * 60 * 0.1f;
            fadeOut += Time.deltaTime * 60;

            if (fadeOut >= 10)
            {
                gc.audioHandler.Stop(playfieldObject, clipName);
            }
        }
        else if (fadeOutStreaming >= 0)
        {
            float volNum = 1;

            if (gc.debugMode)
            {
                volNum *= 0.8f;
            }
            else
            {
                volNum *= gc.SFXVolume / 100;
            }

            audioSource.volume -= volNum * Time.deltaTime * 60 * 0.1f;
            // This fade only lowers the volume; the faded-out branch above mutes and resets it.
            fadeOutStreaming += Time.deltaTime * 60;
        }
        else if (fadeIn)
        {
            float volNum = 1;

            if (gc.debugMode)
            {
                volNum *= 0.8f;
            }
            else
            {
                volNum *= gc.SFXVolume / 100;
            }

            audioSource.volume += volNum * Time.deltaTime * 60 * 0.1f;

            // Fade-in ends at originalVol.
            if (audioSource.volume >= originalVol)
            {
                fadeIn = false;
                audioSource.volume = originalVol;
            }
        }

        if (delayBeforeOthersCanPlay > 0)
        {
            delayBeforeOthersCanPlay -= Time.deltaTime;
        }

        if (clipLength != -1)
        {
            // 2D and noSlowdown sounds count down in unscaled time and freeze while paused; other
            // sounds follow timeScale.
            if (noSlowdown || twoDSound)
            {
                if (Time.timeScale != 0)
                {
                    clipLength -= Time.deltaTime * (1 / Time.timeScale);
                }
            }
            else
            {
                clipLength -= Time.deltaTime;
            }

            if (clipLength <= 0)
            {
                // A looping clip restarts the countdown from the clip length; any other clip
                // leaves the playing set and is recycled unless it is already being disabled.
                if (looping)
                {
                    clipLength = audioSource.clip.length;
                }
                else
                {
                    clipLength = -1;

                    gc.audioHandler.soundsPlaying.Remove(clipName);

                    if (currentTime < 0.1f)
                    {
                        gc.audioHandler.soundsPlayingRecently.Remove(clipName);
                    }

                    if (!destroying)
                    {
                        go.Recycle();
                    }
                }
            }
        }

        clipTicks++;

        // playOnEnd plays once, when its timer crosses zero, unless a fade-out is running or the
        // object is inactive.
        if (playOnEndTime > 0)
        {
            playOnEndTime -= Time.deltaTime;

            if (playOnEndTime <= 0 && fadeOut < 0 && gameObject.activeSelf)
            {
                gc.audioHandler.Play(playfieldObject, playOnEnd);
            }
        }
    }
}
