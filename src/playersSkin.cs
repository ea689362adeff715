/*
 * Applies the material chosen by the saved livery number to this object's renderer and six
 * assigned part renderers at start.
 */
using UnityEngine;

public class playersSkin : MonoBehaviour {
	
	public Material[] materials;
	public int livery;
	public Renderer rend;
public Renderer rendarch;
public Renderer rendbarg;
public Renderer rendchas;
public Renderer rendinstockbars;
public Renderer rendstockchas;
public Renderer rendinside;
	// Use this for initialization
	void Start () {
		livery = PlayerPrefs.GetInt("livery",0);
		rend = GetComponent<Renderer>();
		rend.enabled = true;

		// Empty array: renderers keep current materials and the modulo below never divides by
		// zero.
		if(materials.Length == 0)
		{
			return;
		}
		
		int index = Mathf.FloorToInt(livery);
		// Wraps into range: livery 5 with 3 materials gives index 2.
		index = index%materials.Length;
		rend.sharedMaterial = materials[index];
		rendarch.sharedMaterial = materials[index];
	rendbarg.sharedMaterial = materials[index];
	rendchas.sharedMaterial = materials[index];
	rendinstockbars.sharedMaterial = materials[index];
	rendstockchas.sharedMaterial = materials[index];
	rendinside.sharedMaterial = materials[index];
	}

}
