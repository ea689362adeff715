/*
 * Reads the same detail setting once at start and enables High for 1 or Low for 2, treating 0 as
 * 1. Later changes apply only when this component starts again.
 */
using UnityEngine;

public class TrackDetailOnOff : MonoBehaviour {
    public float detailnumber;
    public GameObject High;
    public GameObject Low;







    // Use this for initialization
    void Start () {


        detailnumber = PlayerPrefs.GetFloat("detail", detailnumber);

        if (detailnumber == 0)
        {
            detailnumber = 1;
        }

        if (detailnumber == 2)

        {
            High.SetActive(false);
            Low.SetActive(true);



        }
        if (detailnumber == 1)

        {
            Low.SetActive(false);
            High.SetActive(true);



        }







    }
	
	}
