/*
 * Toggles a damage setting between 1 and 2, stored as a float under "damage", showing imageon for
 * 1 and imageoff for 2. Start reads the saved value with 1 as the default. Addon steps it, wraps 3
 * back to 1, and saves before switching the images.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrackdamageOnOff : MonoBehaviour {
    public float damagenumber;
    public GameObject imageon;
    public GameObject imageoff;







    // Use this for initialization
    void Start () {


        damagenumber = 1;
        damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);




        if (damagenumber == 1)


        {
            imageon.SetActive(true);
            imageoff.SetActive(false);



        }
        if (damagenumber == 2)

        {

            imageon.SetActive(false);
            imageoff.SetActive(true);



        }







    }



    public void addon()
    {

        damagenumber = damagenumber + 1;
        PlayerPrefs.SetFloat("damage", damagenumber);
        // From 2, the step gives 3, which is saved, then replaced by 1 and saved again.
        if (damagenumber >= 3)

        {

            damagenumber = 1;
            PlayerPrefs.SetFloat("damage", damagenumber);
        }



        if (damagenumber == 1)


        {
            imageon.SetActive(true);
            imageoff.SetActive(false);



        }
        if (damagenumber == 2)

        {

            imageon.SetActive(false);
            imageoff.SetActive(true);



        }










    }


}
