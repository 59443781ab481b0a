/*
 * Picks one of four background objects at random and shows only that one, once at start. Awake
 * publishes the component through a static field, so other code can call changebgnow to pick
 * again.
 */
using UnityEngine;

public class changebackground : MonoBehaviour {
    
    public int RandomNumber;
    public GameObject Bg1,Bg2,Bg3,bg4;
    /// <summary>
    /// Holds whichever component ran Awake last; if several exist, the latest one wins.
    /// </summary>
    public static changebackground instance;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            changebgnow();
        }

        public void changebgnow()
        {

            // All four are hidden first, so exactly one is visible after the pick below.
            Bg1.gameObject.SetActive(false);
            Bg2.gameObject.SetActive(false);
            Bg3.gameObject.SetActive(false);
            bg4.gameObject.SetActive(false);
                
            // The integer overload excludes the upper bound, giving 0 to 3, one value for each
            // background.
            RandomNumber = Random.Range(0, 4);


            if (RandomNumber == 0)
            {
                Bg1.gameObject.SetActive(true);
                Bg2.gameObject.SetActive(false);
                Bg3.gameObject.SetActive(false);
                bg4.gameObject.SetActive(false);
            }
            if (RandomNumber == 1)
            {
                Bg1.gameObject.SetActive(false);
                Bg2.gameObject.SetActive(true);
                Bg3.gameObject.SetActive(false);
                bg4.gameObject.SetActive(false);
            }
            if (RandomNumber == 2)
            {
                Bg1.gameObject.SetActive(false);
                Bg2.gameObject.SetActive(false);
                Bg3.gameObject.SetActive(true);
                bg4.gameObject.SetActive(false);
            }
            if (RandomNumber == 3)
            {
                Bg1.gameObject.SetActive(false);
                Bg2.gameObject.SetActive(false);
                Bg3.gameObject.SetActive(false);
                bg4.gameObject.SetActive(true);
            }

        }
}
