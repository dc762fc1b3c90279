/*
 * Plays one full-screen splash movie chosen by the inspector flags, then loads the main menu. The
 * flags are checked in a fixed order, so if several are set the first one wins; if none are set,
 * the menu loads at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashVideo : MonoBehaviour
{
	public bool vitalSplash;

	public bool pelderixSplash;

	public bool titanSplash;

	public bool whiplashSplash;

	public bool tFGSplash;

	private void Start()
	{
		if (vitalSplash)
		{
			// Input cancels the movie early. On handheld platforms this call blocks until the
			// movie ends, so the scene load below waits for it.
			Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		}
		else if (pelderixSplash)
		{
			Handheld.PlayFullScreenMovie("PELDERIX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		}
		else if (titanSplash)
		{
			Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		}
		else if (whiplashSplash)
		{
			Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		}
		else if (tFGSplash)
		{
			Handheld.PlayFullScreenMovie("BRAVAREN.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		}
		SceneManager.LoadScene("MainMenu");
	}
}
