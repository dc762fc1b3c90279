/*
 * Opens the level-fail dialog when a collider tagged Player or Diver enters.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player") || other.CompareTag("Diver"))
		{
            Gameplay_Script_Handler.gsh.level_fail_dailoug();
        }
	}
}
