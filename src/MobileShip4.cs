/*
 * Fires bullets from touches on a shoot button, three rounds per magazine, with timed reloads.
 * Update advances a cooldown, matches the round icons to bulletsleft and, while shoot is set,
 * fires one bullet per new touch on the button. Emptying the magazine clears shoot and starts
 * Load3 or Load10, which show the reload text, re-enable the icons over five seconds and refill
 * bulletsleft. Update sets shoot again when the count reads 3 or at least 10.
 */
using UnityEngine;
using System.Collections;
public class MobileShip4 : MonoBehaviour
{

	public UnityEngine.UI.Text nobullets;
    public GameObject reload1;
    public GameObject loadbullet1;
    public GameObject loadbullet2;
    public GameObject loadbullet3;
	

    private void Awake()
	{
		nobullets.enabled = false;

		// The object named GUIShoot4 must exist when Awake runs, because Update hit-tests every
		// touch against this texture.
		shootplayer4 = GameObject.Find ("GUIShoot4").GetComponent<GUITexture>();




	}

    private void Start()
    {
    }
	
	
	
    public bool shoot, shootbullet;
    public float shottimer;
    /// <summary>
    /// True once at least 0.15 s have passed since the last shot, which caps the firing rate.
    /// </summary>
    public bool shot;
    public UnityEngine.GUITexture shootplayer4;
    public GameObject iconp1;
    public float bulletSpawnPosition = 1.0f;				// Defines the position of the bullet in front of the player, before it shoots off.
    public float bulletSpeed = 1000.0f;
    public GameObject bullet;
    public float bulletsleft = 3;
    public GameObject sound4;
    /// <summary>
    /// With reloadbool set and bonus clear, an empty magazine takes the 3-round reload. With the
    /// reverse pair it takes the 10-round one, and any other pair starts no reload.
    /// </summary>
    public bool bonus;
    public bool reloadbool;

   /// <summary>
   /// Reload takes five seconds: three before the first icon, then one per icon. The count is
   /// refilled only at the end.
   /// </summary>
   IEnumerator Load3()

    {
		nobullets.enabled = true;
        yield return new WaitForSeconds(3);
        loadbullet1.SetActive(true);
        yield return new WaitForSeconds(1);
        loadbullet2.SetActive(true);
        yield return new WaitForSeconds(1);
        loadbullet3.SetActive(true);
		nobullets.enabled = false;

        bulletsleft = 3;
    }

   IEnumerator Load10()

    {
		nobullets.enabled = true;
        yield return new WaitForSeconds(3);
        loadbullet1.SetActive(true);
        yield return new WaitForSeconds(1);
        loadbullet2.SetActive(true);
        yield return new WaitForSeconds(1);
        loadbullet3.SetActive(true);
		nobullets.enabled = false;
		
        sound4.SetActive(true);
        bulletsleft = 10;
        // Flipping both flags sends the next empty magazine down the 3-round reload.
        reloadbool = true;
        bonus = false;
    }

    public void Update()
    {
        shottimer += Time.deltaTime;
        if (shottimer >= 0.15)
        {
            shot = true;
        }



        // Between 0.14 and 0.15 s neither test matches, so shot keeps its previous value.
        if (shottimer <= 0.14)
        {
            shot = false;
        }

        if (bulletsleft >= 10)
        {

            iconp1.SetActive(true); 
            loadbullet1.SetActive(true);
            loadbullet2.SetActive(true);
            loadbullet3.SetActive(true);
			nobullets.enabled = false;

            shoot = true;
        }

        if (bulletsleft == 3)
        {
            iconp1.SetActive(false);

            shoot = true;
        }



        // Icons are hidden one per shot. At 2 left the first goes, at 1 the second, and the last
        // is hidden when the magazine empties.
        if (bulletsleft == 2)
        {
            loadbullet1.SetActive(false);
        }

        if (bulletsleft == 1)
        {
            loadbullet2.SetActive(false);
        }


        if (shoot)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)


                    if (shootplayer4.HitTest(touch.position))

                        if (shot && bulletsleft >= 1)
                        {


                            GameObject Bullet_Handler;
                            Bullet_Handler = (GameObject)Instantiate(bullet, transform.position + transform.forward * bulletSpawnPosition, Quaternion.identity);
                            Bullet_Handler.GetComponent<Rigidbody>().AddForce(transform.forward * bulletSpeed);
                            bulletsleft --;



                            shottimer = 0;



                            if (bulletsleft == 0 && reloadbool && !bonus)
                            {
                                loadbullet3.SetActive(false);

								shoot = false;
                                shootbullet = false;
                                StartCoroutine(Load3());
                            }

                            if (bulletsleft == 0 && !reloadbool && bonus)
                            {
                                loadbullet3.SetActive(false);

                                shoot = false;
                                shootbullet = false;
                                StartCoroutine(Load10());

                            }

                           

                        }

            }
        }

    }


    }
