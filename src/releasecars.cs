/*
 * Holds a car at the start line until a release time, then lets it move. Each frame Update copies
 * a grade from the circuitid object into br and picks the release time from br, nz or survive.
 * Once the level clock passes that time, it clears the Y and Z position freezes on the Rigidbody
 * for each mode flag that is set. One second after release the script disables itself.
 */
using UnityEngine;

public class releasecars : MonoBehaviour 
{
	private CircuitIdProgression CircuitIdProgression;
    public GameObject circuitid;
    public int br;
    public float release;
    public bool rebels;
    public bool fone;
    public bool loon;
    public bool bangers = true;
    public bool human = true;
    public bool survive;
    public bool nz;
    public bool letdadwin;
    /// <summary>
    /// Rolled once in Start as a float between 6 and 6.5 seconds, and used as the release time only
    /// when nz is set.
    /// </summary>
    public float random;
    
    
    void Start() 
    {
        random = Random.Range(6, 6.5f);
	}
    void Update() 
    {
        // Runs before the release check, so from release on the AI is switched off and back on in
        // the same frame and ends every frame enabled.
        if (bangers && Time.timeSinceLevelLoad >= 0.01f)
        {
            GetComponent<AiCarControllerBangertest>().enabled = false; 
        }
        if (bangers || loon)
        {
            br = circuitid.GetComponent<CircuitIdProgressionNew>().grade;
        }
        if (bangers && human)
        {
            br = circuitid.GetComponent<CircuitIdProgressionNew>().grade;
        }
        if (rebels && !human)
        {
            br = circuitid.GetComponent<CircuitIDRebels>().grade;
        }
        if (rebels && human)
        {
            br = circuitid.GetComponent<CircuitIDRebels>().grade;
        }
        if (letdadwin)
        {
            br = circuitid.GetComponent<CircuitIdProgressionNew>().grade;
        }
        // && binds before ||, so a br of 6 sets 5 even with nz set. The nz branch below then
        // replaces it with random, so nz always decides the release time.
        if (!nz && br == 5 || br == 6)
        {
            release = 5;
        }
        // Set before the release check, so a survive car is held for 5 seconds from the first frame.
        if (survive)
        {
            release = 5;
        }
        if (nz)
        {
            release = random;
        }
     

        if (Time.timeSinceLevelLoad >= release)
        {
            if (bangers)
            {
                GetComponent<AiCarControllerBangertest>().enabled = true;
                // Clearing only these two bits keeps any other frozen axes or rotations as they
                // were set on the Rigidbody.
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionY;
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;
            }
            if (fone)
            {
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionY;
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;
            }
            if (human)
            {
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionY;
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;
            }
            if (rebels && !human)
            {
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionY;
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;
            }
            if (loon)
            {
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionY;
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;
            }
            if (nz)
            {
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionY;
                GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;
            }
            
        }
        if (Time.timeSinceLevelLoad >= release + 1)
        {
            GetComponent<releasecars>().enabled = false;
        }
    }
}
