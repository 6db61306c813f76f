/*
 * Runs one gameplay scene. On start it reads the saved vehicle, mode and games-played count,
 * activates the chosen bike, and sets up either a free ride or a challenge race against one AI
 * rider. UI buttons pass held inputs to the bike's controller. The win, fail, pause and navigation
 * handlers toggle panels, sounds and time scale, update saved cash and request interstitial ads.
 * The public start and finish flags mark when riding begins and ends, and scene changes go through
 * an asynchronous load that drives a fill bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    /// <summary>
    /// Set in Start, so it only holds this object once its Start has run.
    /// </summary>
    public static GameController instance;


    [Header("Camera")]
    public GameObject freeCam;
    public GameObject challengeCam;
    

    [Header("Vehicle")]
    public GameObject[] vehicle;

    [Header("Enviroment")]
    public GameObject[] enviroment;
    public GameObject particleEffect;
    public GameObject aiParticleEffect;

    [Header("AI Agent")]
    public GameObject[] aiAgent;

    [Header("UI")]
    public GameObject levelWin;
    public GameObject levelFail;
    public GameObject levelPause;
    public GameObject loading;

    public GameObject movementButton;
    public GameObject speedButton;


    public GameObject countDown;

    public Image slider;

    [Header("Sound")]
    public AudioClip clip;
    public AudioClip click;
    public AudioClip coin;
    public AudioSource audioSource;

    [HideInInspector]
    public bool start, finish;
    RMCRealisticMotorcycleController controller;
    AsyncOperation async;

    private int currentVehicle;

    private int currentMode;
    private int gamesPlayed;
    private bool gas, brake, left, right;
    private GameObject currentBike, currentAIBike;

    void Start() {
        instance = this;

        currentVehicle = PlayerPrefs.GetInt("prefered_vehicle");
        // Only the first three vehicle entries are checked, and each one except the saved choice
        // is hidden. An absent key reads as 0, so the first vehicle is the default.
        for (int i = 0; i < 3; i++) {
            if (i != currentVehicle) {
                vehicle[i].SetActive(false);
            }
        }

        currentBike = vehicle[currentVehicle];
        controller = vehicle[currentVehicle].GetComponent<RMCRealisticMotorcycleController>();

        currentMode = PlayerPrefs.GetInt("current_mode");

        gamesPlayed = PlayerPrefs.GetInt("games_played");

        // Mode 1 is the challenge race and mode 0 is free ride; any other value runs neither setup
        // and leaves start false.
        if (currentMode == 1) {
            StartCoroutine(ShowCountDown());
            ChallengeMode();
        } else if (currentMode == 0) {
            aiParticleEffect.SetActive(false);
            start = true;
            FreeMode();
        }
    }

    void ChallengeMode() {
        freeCam.SetActive(false);

        if (controller != null) {
            controller.SetButtonMode(true);
        }

        SetVehicle();
    }

    void FreeMode() {
        challengeCam.SetActive(false);
        // Hides every environment except indices 1 and 3, then forces 3 on; index 1 keeps whatever
        // state it already had.
        for (int i = 0; i < enviroment.Length; i++) {
            if (i == 3 || i == 1)
                continue;
            enviroment[i].SetActive(false);
        }

        enviroment[3].SetActive(true);

        for (int i = 0; i < aiAgent.Length; i++) {
            aiAgent[i].SetActive(false);
        }

        if (controller != null) {
            controller.SetButtonMode(true);
        }

        movementButton.SetActive(true);
    }

    void SetVehicle() {
        // Picks one AI rider by the number of games won and hides the other two. Within each band
        // the speed factor rises with the count, but a band's first and last counts both fall to
        // the else branch: 0 and 3 give .30, and 4 and 7 give .30. At 8 the rider keeps its own
        // factor; above 8 it is set to .25.
        if (gamesPlayed >= 0 && gamesPlayed <= 3) {
            currentAIBike = aiAgent[0];
            aiAgent[1].SetActive(false);
            aiAgent[2].SetActive(false);
            if (gamesPlayed == 1) {
                aiAgent[0].GetComponent<AISpeedController>().inputFactor = .20f;
            } else if (gamesPlayed == 2) {
                aiAgent[0].GetComponent<AISpeedController>().inputFactor = .25f;
            } else {
                aiAgent[0].GetComponent<AISpeedController>().inputFactor = .30f;
            }
        } else if (gamesPlayed >= 4 && gamesPlayed <= 7) {
            currentAIBike = aiAgent[1];
            aiAgent[0].SetActive(false);
            aiAgent[2].SetActive(false);
            if (gamesPlayed == 5) {
                aiAgent[1].GetComponent<AISpeedController>().inputFactor = .20f;
            } else if (gamesPlayed == 6) {
                aiAgent[1].GetComponent<AISpeedController>().inputFactor = .25f;
            } else {
                aiAgent[1].GetComponent<AISpeedController>().inputFactor = .30f;
            }
        } else if (gamesPlayed >= 8) {
            currentAIBike = aiAgent[2];
            aiAgent[0].SetActive(false);
            aiAgent[1].SetActive(false);
            if (gamesPlayed > 8) {
                aiAgent[2].GetComponent<AISpeedController>().inputFactor = .25f;
            }
        }
    }

    #region UI Sections
    /// <summary>
    /// Each press and release pair sets and clears a held-input flag on the player's controller.
    /// </summary>
    public void ForwardDown() {
        controller.IsForwad = true;
    }

    public void Forwardup() {
        controller.IsForwad = false;
    }

    public void reversdown() {
        controller.IsBack = true;
    }

    public void reverseup() {
        controller.IsBack = false;
    }

    public void rightdown() {
        controller.IsRight = true;
    }

    public void rightup() {
        controller.IsRight = false;
    }

    public void leftdown() {
        controller.IsLeft = true;
    }

    public void leftup() {
        controller.IsLeft = false;
    }
    #endregion
    #region LevelComplete & Failure

    public void OnLevelWin() {
        finish = true;
        if (currentMode == 1) {
            currentAIBike.GetComponent<AISpeedController>().KillSound(true);
        }
        currentBike.GetComponent<RMCRealisticMotorcycleController>().KillSound(true);
        particleEffect.SetActive(true);
        audioSource.PlayOneShot(clip);

        if (currentMode == 1) {
            challengeCam.GetComponent<CameraMovement>().stop = true;
        } else {
            freeCam.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().stop = true;
        }

        StartCoroutine(LevelWin());
        // Each win adds 2500 to the saved cash and raises games_played, which Start reads in the
        // next scene to pick the AI rider and its speed.
        PlayerPrefs.SetInt("total_cash", PlayerPrefs.GetInt("total_cash") + 2500);

        StartCoroutine(ShowAd(4));
        PlayerPrefs.SetInt("games_played", ++gamesPlayed);
    }

    public void OnLevelFail() {
        finish = true;
        levelFail.SetActive(true);
        StartCoroutine(ShowAd(3));
    }

    public void MainMenu() {
        ClickSound();
        // Time scale persists across scene loads, so it is reset here in case a pause left it at
        // 0.
        Time.timeScale = 1.0f;
        StartCoroutine(LoadScene(0));
    }

    public void Restart() {
        ClickSound();
        Time.timeScale = 1.0f;
        StartCoroutine(LoadScene(1));
    }

    public void OnNext() {
        ClickSound();
        StartCoroutine(LoadScene(1));
    }

    public void Pause() {
        if (currentMode == 1) {
            currentAIBike.GetComponent<AISpeedController>().KillSound(true);
        }
        ClickSound();
        StartCoroutine(ShowAd(2));
        controller.KillSound(true);
        levelPause.SetActive(true);
        // A time scale of 0 halts physics and time-based movement until Resume sets it back to 1.
        Time.timeScale = 0f;
    }

    public void Resume() {
        ClickSound();
        if (currentMode == 1) {
            currentAIBike.GetComponent<AISpeedController>().KillSound(false);
        }
        controller.KillSound(false);
        levelPause.SetActive(false);
        Time.timeScale = 1.0f;
    }
    #endregion

    public void PlaySoundEffect() {
        audioSource.PlayOneShot(coin);
    }

    void ClickSound() {
        audioSource.PlayOneShot(click);
    }

    IEnumerator LevelWin() {
        yield return new WaitForSeconds(2f);
        levelWin.SetActive(true);
    }

    IEnumerator ShowCountDown() {
        countDown.SetActive(true);
        // Riding is held off for 3.5 seconds of scaled time while the countdown shows.
        yield return new WaitForSeconds(3.5f);
        countDown.SetActive(false);
        start = true;
    }

    IEnumerator ShowAd(int i) {
        yield return new WaitForSeconds(1f);
        ConsoliAds.Instance.ShowInterstitial(i);
    }

    IEnumerator LoadScene(int i) {
        loading.SetActive(true);
        async = SceneManager.LoadSceneAsync(i);
        // Activation is held back so the bar can fill. Unity stops progress at 0.9 until
        // activation is allowed, after which the load completes and isDone ends the loop.
        async.allowSceneActivation = false;
        while (!async.isDone) {
            slider.fillAmount = async.progress;
            if (async.progress == 0.9f) {
                async.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
