/*
 * Copies its two inspector flags into static fields during Awake. In Start it plays one
 * full-screen splash movie on black with hidden controls, and the first flag wins when both are
 * set.
 */
using UnityEngine;

public class MovieSplashBalutm : MonoBehaviour {


    public bool isMillionGames;
    public bool isBribeviaGames;
    public static bool isMillionGamesSetup = false;
    public static bool isBribeviaGamesSetup = false;

	void Awake()
	{
        isMillionGamesSetup = isMillionGames;
        isBribeviaGamesSetup = isBribeviaGames;
	}
    void Start()
    {
        if (isMillionGames)
        {
            Handheld.PlayFullScreenMovie("Millionanimation.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        }
        else if (isBribeviaGames)
        {
            Handheld.PlayFullScreenMovie("BribeviaLogoAnimated.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        }
    }

    
}
