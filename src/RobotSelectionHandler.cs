/*
 * Runs the robot selection screen: it shows one robot at a time with its stat bars and price, lets
 * the player page between robots with arrows, and buys, unlocks or selects them. Ownership, the
 * chosen robot and coins are all kept in PlayerPrefs, so every button handler rereads those keys
 * and then calls SwitchButtons, HideUnlockAllButton and SetTotalCoins to rebuild the view. The
 * first time the screen opens it runs a guided tutorial. In that tutorial the buy button, then the
 * yes button, then the ok button are animated in turn, and OkButtonClicked puts the normal buy
 * mode back. Coins come in through a rewarded video callback, and the unlock-all purchase comes in
 * through PurchaseSuccessful.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotSelectionHandler : MonoBehaviour, IGSSInAppPurchases, RewardedVideoListenrer
{
	public delegate void BackPressed();

	public static event BackPressed OnBackPressed;

	/// <summary>
	/// Shared index into robotSprites and the detail arrays; the arrow logic keeps it between 0 and
	/// 3.
	/// </summary>
	public int currentRobot;

	private int totalCoins;

	public Image stamina;

	public Image health;

	public Image energy;

	public Image power;

	public Text cost;

	/// <summary>
	/// The four stat arrays and costDetails are all read with the same index, so each needs one
	/// entry per robot sprite. Each stat value is used directly as an Image fillAmount in the range
	/// 0 to 1.
	/// </summary>
	public float[] staminaDetails;

	public float[] healthDetails;

	public float[] energyDetails;

	public float[] powerDetails;

	public int[] costDetails;

	public Text totalCoinsText;

	public GameObject selectButton;

	public GameObject buyButton;

	public GameObject unloackAllButton;

	public GameObject rightArrow;

	public GameObject leftArrow;

	public GameObject backButton;

	public GameObject yesButton;

	public GameObject noButton;

	public GameObject okButton;

	public GameObject watchVideoButton;

	public GameObject[] robotSprites;

	public GameObject confirmationDialogue;

	public GameObject purchaseSuccessfulDialogue;

	public GameObject notEnoughCoinsDialogue;

	public GameObject levelSelection;

	public GameObject levelSelectionCam;

	private bool isShowingTutorial;

	public GameObject selectedImage;

	public Sprite BuySprite;

	public Sprite UnlockSprite;

	public Text ConfirmationText;

	public Text PurchaseText;

	public GameObject FreeOfCost;

	/// <summary>
	/// Store product id; PurchaseSuccessful compares incoming ids against it.
	/// </summary>
	private string unlockAllLRobots = "com.example.game.unlock_all_characters";

	/// <summary>
	/// Static handle so other scripts can reach this screen even while its GameObject is inactive.
	/// </summary>
	public static RobotSelectionHandler rsh;

	public int robot_index;

	public int charnumber;

	private void Awake()
	{
		// Sets the static handle first, then hides the screen, so it starts closed but can still
		// be reached.
		rsh = this;
		gameObject.SetActive(false);
	}

	private void OnEnable()
	{
		// The parent canvas switches to overlay while this screen is open; OnDisable switches it
		// back to camera space.
		transform.parent.gameObject.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		currentRobot = 0;
		HideAllRobots();
		SetTotalCoins();
		ShowRobotDetails(currentRobot);
		SwitchButtons(currentRobot);
		HideUnlockAllButton();
		ManageArrowButtons();
		// The flag is written straight away, so the tutorial appears only on the first opening,
		// even if it is left unfinished.
		if (PlayerPrefs.GetInt(MyGameConstants.RobotSelectionFirstTime, 0) == 0)
		{
			PlayerPrefs.SetInt(MyGameConstants.RobotSelectionFirstTime, 1);
			isShowingTutorial = true;
			buyButton.GetComponent<Image>().sprite = UnlockSprite;
			buyButton.GetComponent<Image>().SetNativeSize();
			ConfirmationText.text = "You want to unlock this character?";
			FreeOfCost.SetActive(true);
			PurchaseText.text = "Character Unlocked!";
			// The buy, yes and ok buttons are left out of SetButtonInteractAbles, so during the
			// tutorial they are the only buttons the player can press.
			SetButtonInteractAbles(val: false);
			selectedImage.SetActive(false);
			selectButton.SetActive(false);
			selectedImage.SetActive(false);
			buyButton.SetActive(true);
			buyButton.GetComponent<Animation>().Play();
		}
	}

	private void OnDisable()
	{
		transform.parent.gameObject.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		for (int i = 0; i < robotSprites.Length; i++)
		{
			robotSprites[i].SetActive(false);
		}
	}

	private void SetButtonInteractAbles(bool val)
	{
		selectButton.GetComponent<Button>().interactable = val;
		backButton.GetComponent<Button>().interactable = val;
		unloackAllButton.GetComponent<Button>().interactable = val;
		rightArrow.GetComponent<Button>().interactable = val;
		leftArrow.GetComponent<Button>().interactable = val;
		noButton.GetComponent<Button>().interactable = val;
		watchVideoButton.GetComponent<Button>().interactable = val;
	}

	private void ShowRobotDetails(int index)
	{
		robotSprites[index].SetActive(true);
		stamina.fillAmount = staminaDetails[index];
		health.fillAmount = healthDetails[index];
		energy.fillAmount = energyDetails[index];
		power.fillAmount = powerDetails[index];
		cost.text = costDetails[index].ToString();
	}

	public void SetTotalCoins()
	{
		totalCoins = MyGameConstants.getCash();
		totalCoinsText.text = totalCoins.ToString();
	}

	public void SwitchButtons(int index)
	{
		// Robot 0 is always owned. Robots 1 to 3 are owned when their PlayerPrefs flag is 1. An
		// owned robot shows the select button, and an unowned one shows the buy button.
		if (index == 0 || (index == 1 && PlayerPrefs.GetInt(MyGameConstants.robot1, 0) == 1) || (index == 2 && PlayerPrefs.GetInt(MyGameConstants.robot2, 0) == 1) || (index == 3 && PlayerPrefs.GetInt(MyGameConstants.robot3, 0) == 1))
		{
			// The selected marker is shown only for the robot saved as prev_robot. For example,
			// with robot2 set to 1 and prev_robot set to 2, index 2 shows both the select button
			// and the marker.
			if (PlayerPrefs.GetInt(MyGameConstants.prev_robot, 0) == index)
			{
				print("con--1");
				selectButton.SetActive(true);
				selectedImage.SetActive(true);
				buyButton.SetActive(false);
			}
			else
			{
				print("con--2");
				selectButton.SetActive(true);
				selectedImage.SetActive(false);
				buyButton.SetActive(false);
			}
		}
		else
		{
			selectButton.SetActive(false);
			selectedImage.SetActive(false);
			buyButton.SetActive(true);
		}
	}

	public void SelectClicked()
	{
		SoundManager_Script._instance.buttonClickSound();
		MyGameConstants.currentRobot = currentRobot;
		// If more than one sprite were active, the last active index would win.
		for (int i = 0; i < robotSprites.Length; i++)
		{
			if (robotSprites[i].activeInHierarchy)
			{
				charnumber = i;
			}
		}
		// The character is only saved when the buy button is hidden, which means the robot is
		// owned; prev_robot below is written either way.
		if (!buyButton.activeInHierarchy)
		{
			PlayerPrefs.SetInt(MyGameConstants.characterPrefs, charnumber);
		}
		PlayerPrefs.SetInt(MyGameConstants.prev_robot, currentRobot);
		MyGameConstants.PlayLevel = true;
		Resources.UnloadUnusedAssets();
		Menus_Script_Handler.msh.playButton();
	}

	public void BackClicked()
	{
		SoundManager_Script._instance.buttonClickSound();
		MyGameConstants.isWatchVideoLevel = false;
		MyGameConstants.PlayLevel = false;
		Menus_Script_Handler.msh.main_menu_screen.SetActive(true);
		gameObject.SetActive(false);
	}

	public void HideUnlockAllButton()
	{
		// This only ever hides the button. It is hidden once all three flags are 1.
		if (PlayerPrefs.GetInt(MyGameConstants.robot1, 0) == 1 && PlayerPrefs.GetInt(MyGameConstants.robot2, 0) == 1 && PlayerPrefs.GetInt(MyGameConstants.robot3, 0) == 1)
		{
			unloackAllButton.SetActive(false);
		}
	}

	public void unlockAllButtonClicked()
	{
		SoundManager_Script._instance.buttonClickSound();
		Debug.Log("Going to Purchase " + unlockAllLRobots);
		// The result comes back later through PurchaseSuccessful or PurchaseFailed on this object.
		PELDERIXInAppPurchases.PurchaseItem(unlockAllLRobots, this);
	}

	public void PurchaseSuccessful(string id)
	{
		// Ids other than the unlock-all product are ignored.
		if (id.Equals(unlockAllLRobots))
		{
			PlayerPrefs.SetInt(MyGameConstants.robot1, 1);
			PlayerPrefs.SetInt(MyGameConstants.robot2, 1);
			PlayerPrefs.SetInt(MyGameConstants.robot3, 1);
			HideUnlockAllButton();
			SwitchButtons(currentRobot);
			InAppsPreferencesHandler.InappsInstance.StoreButtonChecker();
			Debug.Log("Unlock All Robots Purchased");
		}
	}

	public void PurchaseFailed(string id)
	{
	}

	public void watchVideoToGetCoins()
	{
		// The reward is paid in RewardedVideoComplete when the video finishes.
		AdsUtility.showRewardedVideo(this);
		SoundManager_Script._instance.buttonClickSound();
		MyGameConstants.addCoins = true;
	}

	public void RewardedVideoComplete()
	{
		Debug.Log("Adding Coins");
		// Both the spendable cash and the lifetime total go up by 400. For example, 1000 cash
		// becomes 1400.
		PlayerPrefs.SetInt(MyGameConstants.cashPref, PlayerPrefs.GetInt(MyGameConstants.cashPref, 0) + 400);
		PlayerPrefs.SetInt(MyGameConstants.totalCoinsEarned, PlayerPrefs.GetInt(MyGameConstants.totalCoinsEarned, 0) + 400);
		SetTotalCoins();
	}

	private void ManageArrowButtons()
	{
		rightArrow.SetActive(false);
		leftArrow.SetActive(false);
		// There are four robots, 0 to 3. The right arrow is hidden on robot 3 and the left arrow
		// on robot 0, which keeps ArrowClicked inside the arrays.
		if (currentRobot == 0 || currentRobot == 1 || currentRobot == 2)
		{
			rightArrow.SetActive(true);
		}
		if (currentRobot == 1 || currentRobot == 2 || currentRobot == 3)
		{
			leftArrow.SetActive(true);
		}
	}

	public void ArrowClicked(bool isLeft)
	{
		SoundManager_Script._instance.buttonClickSound();
		if (isLeft)
		{
			currentRobot--;
			Debug.Log(currentRobot);
		}
		else
		{
			currentRobot++;
			Debug.Log(currentRobot);
		}
		// The old sprite is hidden before the new one is shown, so only one sprite is active.
		// SelectClicked relies on that.
		HideAllRobots();
		ShowRobotDetails(currentRobot);
		SwitchButtons(currentRobot);
		ManageArrowButtons();
	}

	public void OntoSpecificCharacter()
	{
		int steps = 0;
		// The coin total chooses how many robots to step right, with one simulated arrow click per
		// step. Coins from 2200 to 3099 give 1 step, 3100 to 4999 give 2, and 5000 or more give 3.
		// Starting from robot 0 with 3500 coins, this lands on robot 2.
		if (totalCoins >= 2200 && totalCoins < 3100)
		{
			steps = 1;
		}
		else if (totalCoins >= 3100 && totalCoins < 5000)
		{
			steps = 2;
		}
		else if (totalCoins >= 5000)
		{
			steps = 3;
		}
		else
		{
			steps = 0;
		}
		for (int i = 0; i < steps; i++)
		{
			ArrowClicked(isLeft: false);
		}
	}

	private void HideAllRobots()
	{
		for (int i = 0; i < robotSprites.Length; i++)
		{
			robotSprites[i].SetActive(false);
		}
	}

	public void BuyClicked()
	{
		SoundManager_Script._instance.buttonClickSound();
		confirmationDialogue.SetActive(true);
		// Tutorial chain: the highlight moves from the buy button to the yes button.
		if (isShowingTutorial)
		{
			buyButton.GetComponent<Animation>().Stop();
			yesButton.GetComponent<Animation>().Play();
		}
	}

	public void YesClicked()
	{
		SoundManager_Script._instance.buttonClickSound();
		confirmationDialogue.SetActive(false);
		// In the tutorial the coin check and the deduction are skipped; only the view is refreshed
		// and the ok button is highlighted.
		if (isShowingTutorial)
		{
			SetTotalCoins();
			SwitchButtons(currentRobot);
			HideUnlockAllButton();
			purchaseSuccessfulDialogue.SetActive(true);
			yesButton.GetComponent<Animation>().Stop();
			okButton.GetComponent<Animation>().Play();
		}
		else if (PlayerPrefs.GetInt(MyGameConstants.cashPref, 0) >= costDetails[currentRobot])
		{
			if (currentRobot == 1)
			{
				PlayerPrefs.SetInt(MyGameConstants.robot1, 1);
			}
			else if (currentRobot == 2)
			{
				PlayerPrefs.SetInt(MyGameConstants.robot2, 1);
			}
			else if (currentRobot == 3)
			{
				PlayerPrefs.SetInt(MyGameConstants.robot3, 1);
			}
			// For example, with 3000 cash and a price of 2200, the player is left with 800.
			PlayerPrefs.SetInt(MyGameConstants.cashPref, PlayerPrefs.GetInt(MyGameConstants.cashPref, 0) - costDetails[currentRobot]);
			SetTotalCoins();
			SwitchButtons(currentRobot);
			HideUnlockAllButton();
			purchaseSuccessfulDialogue.SetActive(true);
		}
		else
		{
			notEnoughCoinsDialogue.SetActive(true);
		}
	}

	public void NoClicked()
	{
		SoundManager_Script._instance.buttonClickSound();
		confirmationDialogue.SetActive(false);
	}

	public void OkButtonClicked(bool isNotEnoughCoinsDialogue)
	{
		SoundManager_Script._instance.buttonClickSound();
		if (isNotEnoughCoinsDialogue)
		{
			notEnoughCoinsDialogue.SetActive(false);
		}
		else
		{
			purchaseSuccessfulDialogue.SetActive(false);
		}
		// Ending the tutorial switches to the buy sprite and text, turns the other buttons back
		// on, and rebuilds the whole view.
		if (isShowingTutorial)
		{
			buyButton.GetComponent<Image>().sprite = BuySprite;
			buyButton.GetComponent<Image>().SetNativeSize();
			ConfirmationText.text = "You want to buy this character?";
			FreeOfCost.SetActive(false);
			PurchaseText.text = "Character Purchased!";
			SetButtonInteractAbles(val: true);
			isShowingTutorial = false;
			okButton.GetComponent<Animation>().Stop();
			HideAllRobots();
			SetTotalCoins();
			ShowRobotDetails(currentRobot);
			SwitchButtons(currentRobot);
			HideUnlockAllButton();
			ManageArrowButtons();
		}
	}
}
