/*
 * Drives the menu scene through main, vehicle showroom, mode and loading panels, switching them
 * behind a timed transition overlay. Cash and unlock flags live in PlayerPrefs (total_cash,
 * vehicle_1_lock, vehicle_2_lock), mirrored by currentCash and the totalCash label. Vehicles 1 and
 * 2 cost 10,000 and 20,000; buying with too little cash opens the no-cash panel, which the public
 * ShowAd and DontShowAd close again. Picking a mode saves prefered_vehicle and current_mode, then
 * loads scene index 1 asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionController : MonoBehaviour {

	[Header("Vehicle")]
	public GameObject[] vehicle;
	public GameObject showRoom;

	[Header("Panel")]
	public GameObject mainPanel;
	public GameObject selectionPanel;
	public GameObject modePanel;
	public GameObject transitionPanel;
	public GameObject loadingPanel;
	public GameObject noCashPanel;

	[Header("UI")]
	public GameObject lockImage;
	public GameObject lockBtn;
	public GameObject selectBtn;

	public GameObject noCashText;
	public GameObject noInternetText;

	public Text totalCash;

	public Image slider;

	[Header("Audio")]
	public AudioClip click;										//Click Sound

	/// <summary>
	/// Index of the model currently shown; it starts at 0, so the first pick hides vehicle[0]
	/// before showing the new one.
	/// </summary>
	int lastVehicle;
	/// <summary>
	/// Stays 0 until SelectBike runs; LockClick and ShowModeSelection both read it.
	/// </summary>
	int currentVehicle;
	/// <summary>
	/// Working copy of total_cash, loaded here and written back after every change.
	/// </summary>
	int currentCash;

	Animator transitionAnimator;
	AudioSource audioSrc;
	AsyncOperation async;

	void Start() {
		currentCash = PlayerPrefs.GetInt ("total_cash");
		totalCash.text = currentCash.ToString ("n0");

		transitionAnimator = transitionPanel.GetComponent<Animator> ();
		audioSrc = GetComponent<AudioSource> ();

		ShowAd (0);
	}

	void Update() {
		// A Right swipe sets GroundRotate.right and a Left swipe sets GroundRotate.left.
		if (SwipeManager.Instance.IsSwiping (SwipeDirection.Right)) {
			GroundRotate.right = true;
		}
		else if (SwipeManager.Instance.IsSwiping (SwipeDirection.Left)) {
			GroundRotate.left = true;
		}
	}
		
	public void Rate() {
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}

	public void MoreFun() {
		Application.OpenURL (ConsoliAds.Instance.MoreFunURL ());
	}

	/// <summary>
	/// Resets the lock UI to unlocked first, then relocks it only for vehicle 1 or 2 whose lock
	/// flag is still 0; any other index is always selectable. Picking 2 with vehicle_2_lock unset
	/// shows the lock button labelled 20,000.
	/// </summary>
	public void SelectBike(int i) {
		audioSrc.PlayOneShot (click);

		currentVehicle = i;

		if (lockBtn.activeSelf) {
			lockImage.SetActive (false);
			selectBtn.SetActive (true);
			lockBtn.SetActive (false);
		}

		vehicle[lastVehicle].SetActive (false);
		if (!vehicle [i].activeSelf) {
			vehicle [i].SetActive (true);
		}
		lastVehicle = i;

		if (i == 1) {
			if (PlayerPrefs.GetInt ("vehicle_1_lock") == 0) {
				lockImage.SetActive (true);
				selectBtn.SetActive (false);
				lockBtn.SetActive (true);

				// This label must match the amount LockClick deducts for the same vehicle.
				lockBtn.transform.GetChild (0).GetComponent<Text> ().text = "10,000";
			}
		} else if (i == 2) {
			if (PlayerPrefs.GetInt ("vehicle_2_lock") == 0) {
				lockImage.SetActive (true);
				selectBtn.SetActive (false);
				lockBtn.SetActive (true);

				lockBtn.transform.GetChild (0).GetComponent<Text> ().text = "20,000";
			}
		}
	}

	public void ShowModeSelection() {
		// Saved before the fade, while the three-argument DoFadeIn with false hides the showroom
		// once mode selection appears.
		PlayerPrefs.SetInt ("prefered_vehicle", currentVehicle);

		audioSrc.PlayOneShot (click);
		StartCoroutine (DoFadeIn (selectionPanel, modePanel, false));
	}

	public void Play() {
		audioSrc.PlayOneShot (click);
		StartCoroutine (DoFadeIn (mainPanel, selectionPanel, true));

		ShowAd (1);
	}

	public void BackToMain() {
		audioSrc.PlayOneShot (click);
		StartCoroutine (DoFadeOut (selectionPanel, mainPanel));
		// The showroom is hidden at once here, not after the fade as in the other transitions.
		showRoom.SetActive (false);
	}

	public void BackToVehicleSelection() {
		audioSrc.PlayOneShot (click);
		// Passing showRoom makes this DoFadeOut re-enable it after the panels swap.
		StartCoroutine (DoFadeOut (modePanel, selectionPanel, showRoom));
	}

	public void LoadGame(int i) {
		PlayerPrefs.SetInt ("current_mode", i);

		audioSrc.PlayOneShot (click);
		// Both coroutines run side by side: the fade swaps in the loading panel while the scene is
		// already loading.
		StartCoroutine (DoFadeIn (modePanel, loadingPanel));
		StartCoroutine (LoadScene (1));
	}

	/// <summary>
	/// Does nothing for vehicle 0 or any index above 2. With 25,000 cash, unlocking vehicle 2
	/// leaves 5,000, sets vehicle_2_lock to 1 and saves the total; with 15,000 it opens the no-cash
	/// panel and hides the showroom instead.
	/// </summary>
	public void LockClick() {
		if (currentVehicle == 1) {
			if (currentCash >= 10000) {
				lockImage.SetActive (false);
				selectBtn.SetActive (true);
				lockBtn.SetActive (false);
				currentCash -= 10000;

				PlayerPrefs.SetInt ("vehicle_1_lock", 1);
				PlayerPrefs.SetInt ("total_cash", currentCash);
				totalCash.text = currentCash.ToString ("n0");
			} else {
				noCashPanel.SetActive (true);
				noCashPanel.GetComponent<Animator> ().SetTrigger ("fade_in");
				showRoom.SetActive (false);
			}
		} else if (currentVehicle == 2) {
			if (currentCash >= 20000) {
				lockImage.SetActive (false);
				selectBtn.SetActive (true);
				lockBtn.SetActive (false);
				currentCash -= 20000;

				PlayerPrefs.SetInt ("vehicle_2_lock", 1);
				PlayerPrefs.SetInt ("total_cash", currentCash);
				totalCash.text = currentCash.ToString ("n0");
			} else {
				noCashPanel.SetActive (true);
				noCashPanel.GetComponent<Animator> ().SetTrigger ("fade_in");
				showRoom.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Grants 2000 cash when the device reports any reachability; the saved total changes at once
	/// while the label waits for the 0.8 s fade in HideAdPanel(int). Without reachability the panel
	/// stays open and shows the no-internet text for 3 s.
	/// </summary>
	public void ShowAd() {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			currentCash += 2000;
			PlayerPrefs.SetInt ("total_cash", currentCash);

			StartCoroutine (HideAdPanel (currentCash));
			showRoom.SetActive (true);

		} else {
			StartCoroutine (NoInternet ());
		}
	}

	/// <summary>
	/// Closes the no-cash panel without touching cash and brings the showroom back.
	/// </summary>
	public void DontShowAd() {
		StartCoroutine (HideAdPanel ());
		showRoom.SetActive (true);
	}

	/// <summary>
	/// Index 0 is used from Start and 1 from Play.
	/// </summary>
	void ShowAd(int i) {
		ConsoliAds.Instance.ShowInterstitial (i);
	}

	IEnumerator NoInternet() {
		noCashText.SetActive (false);
		noInternetText.SetActive (true);

		yield return new WaitForSeconds (3f);

		noCashText.SetActive (true);
		noInternetText.SetActive (false);
	}

	IEnumerator HideAdPanel() {
		noCashPanel.GetComponent<Animator> ().SetTrigger ("fade_out");
		yield return new WaitForSeconds (0.8f);
		noCashPanel.SetActive (false);
	}

	/// <summary>
	/// Takes the cash value so the label shows the amount from call time once the fade ends.
	/// </summary>
	IEnumerator HideAdPanel(int cash) {
		noCashPanel.GetComponent<Animator> ().SetTrigger ("fade_out");
		yield return new WaitForSeconds (0.8f);
		noCashPanel.SetActive (false);
		totalCash.text = cash.ToString ("n0");
	}

	IEnumerator HidePanel(float wait, GameObject obj) {
		yield return new WaitForSeconds (wait);
		obj.SetActive (false);
	}

	/// <summary>
	/// Activation is held back so progress can drive the fill bar; Unity stops progress at 0.9
	/// while allowSceneActivation is false, and the equality check then releases the switch. isDone
	/// turns true only after activation, so the loop yields every frame until then.
	/// </summary>
	IEnumerator LoadScene(int i) {
		async = SceneManager.LoadSceneAsync(i);
		async.allowSceneActivation = false;
		while (!async.isDone)
		{
			slider.fillAmount = async.progress;
			if (async.progress == 0.9f) {
				async.allowSceneActivation = true;
			}
			yield return null;
		}
	}

	/// <summary>
	/// The overlay covers the swap for 0.5 s and is hidden in the same step the panels change.
	/// </summary>
	IEnumerator DoFadeIn(GameObject first, GameObject second) {
		transitionPanel.SetActive (true);
		transitionAnimator.SetTrigger ("fade_in");
		yield return new WaitForSeconds (0.5f);
		first.SetActive (false);
		second.SetActive (true);
		transitionPanel.SetActive (false);
	}

	/// <summary>
	/// Splits 0.5 s into halves so panels swap mid-animation and the overlay stays up another 0.25
	/// s.
	/// </summary>
	IEnumerator DoFadeOut(GameObject first, GameObject second) {
		transitionPanel.SetActive (true);
		transitionAnimator.SetTrigger ("fade_out");
		yield return new WaitForSeconds (0.25f);
		first.SetActive (false);
		second.SetActive (true);
		yield return new WaitForSeconds (0.25f);
		transitionPanel.SetActive (false);
	}

	/// <summary>
	/// Same as the two-argument fade-in, but also sets the showroom's active state after the swap.
	/// </summary>
	IEnumerator DoFadeIn(GameObject first, GameObject second, bool state) {
		transitionPanel.SetActive (true);
		transitionAnimator.SetTrigger ("fade_in");
		yield return new WaitForSeconds (0.5f);
		first.SetActive (false);
		second.SetActive (true);
		transitionPanel.SetActive (false);
		showRoom.SetActive (state);
	}

	/// <summary>
	/// The parameter shadows the showRoom field; callers pass that field, so it is the object
	/// re-enabled.
	/// </summary>
	IEnumerator DoFadeOut(GameObject first, GameObject second, GameObject showRoom) {
		transitionPanel.SetActive (true);
		transitionAnimator.SetTrigger ("fade_out");
		yield return new WaitForSeconds (0.25f);
		first.SetActive (false);
		second.SetActive (true);
		yield return new WaitForSeconds (0.25f);
		transitionPanel.SetActive (false);
		showRoom.SetActive (true);
	}
}
