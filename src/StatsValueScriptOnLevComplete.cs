/*
 * When enabled on the level complete screen, it shows the stats objects and fills in health,
 * headshots, kills and accuracy, unless the selected level is 1. Kills come from the current
 * level's enemy count, headshots and accuracy are random, and health comes from the health bar's
 * fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsValueScriptOnLevComplete : MonoBehaviour
{
	public GameObject[] Stats;

	public Text HealthText;

	public Text HeadShotText;

	public Text KillCountText;

	public Text AccuracyText;

	public Image Health;

	private void OnEnable()
	{
		if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs != 1)
		{
			for (int i = 0; i < Stats.Length; i++)
			{
				Stats[i].SetActive(true);
			}
			HealthCounter();
			HeadShotCounter();
			KillCounter();
			AccuracyCounter();
		}
	}

	public void HealthCounter()
	{
		// A fill of 0.75 becomes 75, shown as "75 % ".
		float healthPercent = Health.fillAmount * 100f;
		HealthText.text = healthPercent.ToString() + " % ";
	}

	public void HeadShotCounter()
	{
		// Random.Range with integers excludes the maximum, so divisor is 0 to TotalNoEnemies minus
		// 1. Zero skips the division and shows 0.
		int divisor = Random.Range(0, Gameplay_Script_Handler.gsh.totalLevels[Gameplay_Script_Handler.gsh.selectedLevel_Prefs].GetComponent<LevelModel>().TotalNoEnemies);
		// For example, with 10 enemies and a divisor of 3, integer division gives 3 headshots.
		int headShots = divisor != 0 ? Gameplay_Script_Handler.gsh.totalLevels[Gameplay_Script_Handler.gsh.selectedLevel_Prefs].GetComponent<LevelModel>().TotalNoEnemies / divisor : 0;
		HeadShotText.text = headShots.ToString();
	}

	public void KillCounter()
	{
		int totalNoEnemies = Gameplay_Script_Handler.gsh.totalLevels[Gameplay_Script_Handler.gsh.selectedLevel_Prefs].GetComponent<LevelModel>().TotalNoEnemies;
		KillCountText.text = totalNoEnemies.ToString();
	}

	public void AccuracyCounter()
	{
		// The maximum is excluded, so accuracy falls between 62 and 90.
		int accuracy = Random.Range(62, 91);
		AccuracyText.text = accuracy.ToString() + " % ";
	}
}
