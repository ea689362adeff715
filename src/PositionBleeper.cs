/*
 * Keeps two on/off settings, bleeper and squeal, as floats in PlayerPrefs that cycle between 1 (on
 * image shown) and 2 (off image shown), and saves a howoften value chosen by three buttons. Start
 * reads the saved values and sets the images, while addon and squeal advance a setting and refresh
 * its images.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionBleeper : MonoBehaviour
{
public float bleepernumber;
 public GameObject imageon;
 public GameObject imageoff;
    public float squealnumber;
public GameObject squealimageon;
public GameObject squealimageoff;
public int howoftennumber;
 void Start () {
   bleepernumber = PlayerPrefs.GetFloat("bleeper", 2);
   squealnumber = PlayerPrefs.GetFloat("squeal", 1);
// Falls back to the field's current value when no howoften key is saved; low, medium and high
// write the key but leave this field unchanged.
howoftennumber = PlayerPrefs.GetInt("howoften", howoftennumber);

// Saved values other than 1 or 2 leave both images as they were.
if (bleepernumber == 1)
        {
            imageon.SetActive(true);
            imageoff.SetActive(false);
        }
if (bleepernumber == 2)
        {
            imageon.SetActive(false);
            imageoff.SetActive(true);
        }

if (squealnumber == 1)
        {
            squealimageon.SetActive(true);
            squealimageoff.SetActive(false);
        }
if (squealnumber == 2)
        {
            squealimageon.SetActive(false);
            squealimageoff.SetActive(true);
        }
    }

public void addon(){
    bleepernumber = bleepernumber + 1;
    PlayerPrefs.SetFloat("bleeper", bleepernumber);
     // Going from 2, the value 3 is written first and then overwritten with 1, so the stored value
     // only alternates between 1 and 2.
     if (bleepernumber >= 3)
            {
bleepernumber = 1;
    PlayerPrefs.SetFloat("bleeper", bleepernumber);
            }
    if (bleepernumber == 1)
        {
            imageon.SetActive(true);
            imageoff.SetActive(false);
        }
    if (bleepernumber == 2)
        {
            imageon.SetActive(false);
            imageoff.SetActive(true);
        }
}

public void squeal(){
    squealnumber = squealnumber + 1;
    PlayerPrefs.SetFloat("squeal", squealnumber);
     if (squealnumber >= 3)
            {
squealnumber = 1;
    PlayerPrefs.SetFloat("squeal", squealnumber);
            }
    if (squealnumber == 1)
        {
            squealimageon.SetActive(true);
            squealimageoff.SetActive(false);
        }
    if (squealnumber == 2)
        {
            squealimageon.SetActive(false);
            squealimageoff.SetActive(true);
        }
}

public void low(){
PlayerPrefs.SetInt("howoften", 30);
    PlayerPrefs.Save();
}

public void medium(){
PlayerPrefs.SetInt("howoften", 15);
    PlayerPrefs.Save();
}

public void high(){
PlayerPrefs.SetInt("howoften", 2);
    PlayerPrefs.Save();
}
}
