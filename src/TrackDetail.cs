/*
 * Toggles the detail setting between 1 and 2, showing imageon for 1 and imageoff for 2. Start
 * loads it and maps 0 to 1; addon steps and saves it, wrapping 3 back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrackDetail : MonoBehaviour {

public float detailnumber;
public GameObject imageon;
public GameObject imageoff;







	// Use this for initialization
	void Start () {

	
		detailnumber = PlayerPrefs.GetFloat("detail", detailnumber);

        // A missing key returns the field's own value, 0 unless set otherwise. It is read as 1,
        // and this change is not saved.
        if (detailnumber == 0)
        {
            detailnumber = 1;
        }

        		if(detailnumber == 1 )


			{
			imageon.SetActive(true);
			imageoff.SetActive(false);

		

		}
		if(detailnumber == 2 )

		{
			
			imageon.SetActive(false);
			imageoff.SetActive(true);

			
			
		}







	}



public void  addon()
	{

		detailnumber = detailnumber + 1;
PlayerPrefs.SetFloat("detail", detailnumber);
		if (detailnumber >= 3)

		{

			detailnumber = 1;
			PlayerPrefs.SetFloat("detail", detailnumber);
		}



		if(detailnumber == 1 )
			

		{
			imageon.SetActive(true);
			imageoff.SetActive(false);
			
			
			
		}
		if(detailnumber == 2 )
			
		{
			
			imageon.SetActive(false);
			imageoff.SetActive(true);
			
			
			
		}










	}


		}
