/*
 * Shows or hides the attached Renderer from the tagged trigger zones the object is touching and
 * from five level flags. OnTriggerStay raises an LOD flag for each tagged zone it touches, and
 * OnTriggerExit clears all five flags together. Update turns these flags into the renderer's
 * enabled state on every frame.
 */
using UnityEngine; 

public class LODer : MonoBehaviour 
 { 
/// <summary>
/// Filled in Start from the same GameObject; Update uses it every frame, so the object needs a
/// Renderer.
/// </summary>
public Renderer rend;
public bool LOD1;
public bool LOD2; 
public bool LOD3;
public bool LOD4; 
public bool LOD5;
/// <summary>
/// level1 to level5 are never written in this class; each one decides whether its matching LOD flag
/// may show the renderer.
/// </summary>
public bool level1;
public bool level2;
public bool level3;
public bool level4;
public bool level5;
 


void Start(){    
rend = GetComponent<Renderer>();
rend.enabled = true;
} 

/// <summary>
/// Each later block overwrites the earlier ones, so the last block that acts decides the state;
/// e.g. LOD1 and level1 true with LOD2 false shows the renderer, then the LOD2 block hides it
/// again.
/// </summary>
void Update()
{
    if (LOD1 == true && level1 == true)
    {
        rend.enabled = true;
    }

    if (LOD1 == false)
    {
        rend.enabled = false;
    }

    if (LOD2 == true && level2 == true)
    {
        rend.enabled = true;
    }

    if (LOD2 == false)
    {
        rend.enabled = false;
    }

    if (LOD3 == true && level3 == true)
    {
        rend.enabled = true;
    }

    if (LOD3 == false)
    {
        rend.enabled = false;
    }

    if (LOD4 == true && level4 == true)
    {
        rend.enabled = true;
    }

    if (LOD4 == false)
    {
        rend.enabled = false;
    }

    if (LOD5 == true && level5 == true)
    {
        rend.enabled = true;
    }

    if (LOD5 == false)
    {
        rend.enabled = false;
    }
}

/// <summary>
/// Compares the tag of the other collider; these flags are only set here and stay true until
/// OnTriggerExit.
/// </summary>
void OnTriggerStay(Collider other)
{
    if(other.GetComponent<Collider>().tag == "LOD1")
    {
        LOD1 = true;
    }

    if (other.GetComponent<Collider>().tag == "LOD2")
    {
        LOD2 = true;
    }

    if (other.GetComponent<Collider>().tag == "LOD3")
    {
        LOD3 = true;
    }

    if (other.GetComponent<Collider>().tag == "LOD4")
    {
        LOD4 = true;
    }

    if (other.GetComponent<Collider>().tag == "LOD5")
    {
        LOD5 = true;
    }
}

/// <summary>
/// Leaving any trigger clears all five flags, not just the zone that was left; OnTriggerStay sets
/// again the ones still touched on the next physics step.
/// </summary>
void OnTriggerExit(Collider other)
{
    LOD1 = false;
    LOD2 = false;
    LOD3 = false;
    LOD4 = false;
    LOD5 = false;
}
}
