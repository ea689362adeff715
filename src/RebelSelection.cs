/*
 * Applies one entry of materials as the shared material on this object and six other renderers,
 * chosen by livery. Livery starts from the saved value, is stepped by rightlivery and leftlivery,
 * and Update wraps it into 0–14 and saves it each frame.
 */
using UnityEngine;

public class RebelSelection : MonoBehaviour {
	
	public Material[] materials;

	public int livery;

	public Renderer rend;
	public Renderer rendarch;
	public Renderer rendbarg;
	public Renderer rendchas;
	public Renderer rendinstockbars;
	public Renderer rendstockchas;
	public Renderer rendinside;



public bool below;



		// Use this for initialization
	void Start () 
	
	{
		livery = PlayerPrefs.GetInt ("livery", 0);


	}
	void FixedUpdate()
		
	{

	}

	// Update is called once per frame
	void Update () 
	
	
	{
		// Stepping left from 0 gives -1, which wraps to 14.
		if (livery <= -1) {
			livery = 14;
		}

		

		
		rend = GetComponent<Renderer>();
        rend.enabled = true;
		
		// An empty array returns before the modulo below, which would otherwise divide by zero.
		if (materials.Length == 0)
		{
			return;
		}
		int index = Mathf.FloorToInt(livery);
		// The modulo keeps the index inside the array: with 10 materials, livery 12 selects
		// materials[2].
		index %= materials.Length;
		rend.sharedMaterial = materials[index];

		rendarch.sharedMaterial = materials[index];
		rendbarg.sharedMaterial = materials[index];
		rendchas.sharedMaterial = materials[index];
		rendinside.sharedMaterial = materials[index];
		rendinstockbars.sharedMaterial = materials[index];
		rendstockchas.sharedMaterial = materials[index];

		// Each value 0–14 is written back under the same key so the choice persists.
		if (livery == 0) {

			PlayerPrefs.SetInt("livery", 0 );
            livery = 0;
		}
		if (livery == 1) {
			
			PlayerPrefs.SetInt("livery", 1);
            livery = 1;

		}

		if (livery == 2) {
			
			PlayerPrefs.SetInt("livery", 2);
            livery = 2;

		}

        if (livery == 3) {

			PlayerPrefs.SetInt("livery", 3);
            livery = 3;

		}

        if (livery == 4) {

			PlayerPrefs.SetInt("livery", 4);
            livery = 4;

		}

        if (livery == 5) {

			PlayerPrefs.SetInt("livery", 5);
            livery = 5;

		}

        if (livery == 6) {

			PlayerPrefs.SetInt("livery", 6);
            livery = 6;

			


		}

        if (livery == 7) {
			
			PlayerPrefs.SetInt("livery", 7);
            livery = 7;

		}

		if (livery == 8) {
			
			PlayerPrefs.SetInt("livery", 8);
            livery = 8;

		}

		if (livery == 9) {
			
			PlayerPrefs.SetInt("livery", 9);
            livery = 9; ;

		}

		if (livery == 10) {
			
			PlayerPrefs.SetInt("livery", 10);
            livery = 10;

		}

		if (livery == 11) {
			
			PlayerPrefs.SetInt("livery", 11);
            livery = 11;

			
			
		}
		if (livery == 12) {
			
			PlayerPrefs.SetInt("livery", 12);
            livery = 12;

		}

        if (livery == 13) {

			PlayerPrefs.SetInt("livery", 13);
            livery = 13;

		}

        if (livery == 14) {

			PlayerPrefs.SetInt("livery", 14);
            livery = 14;

		}
		// Stepping right from 14 gives 15, which this frame shows as materials[15 % Length] and
		// which becomes 0 from the next frame.
		if (livery == 15) {

		    livery = 0;

		}

}

/// <summary>
/// Only changes the field; Update applies the material and saves.
/// </summary>
public void rightlivery()
	
	{
		
			livery = livery + 1;
			
	}
	public void leftlivery()
	{
		
		livery = livery - 1;

		
	}
}
