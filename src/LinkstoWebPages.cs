/*
 * Opens one of five fixed web addresses in the system browser when this object's collider is
 * clicked, chosen by selected.
 */
using UnityEngine;

public class LinkstoWebPages : MonoBehaviour {

	public int selected;
	
	/// <summary>
	/// selected values 1 to 5 each open one address; any other value opens nothing.
	/// </summary>
	void OnMouseDown()
	{
		if(selected == 1)
		{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game&hl=en_GB");
		}
		
				if(selected == 2)
		{
		Application.OpenURL ("https://www.facebook.com/groups/ExampleRacingGroup/");
		}
		
				if(selected == 3)
		{
		Application.OpenURL ("http://www.dirtracing.example/");
		}
		
				if(selected == 4)
		{
		Application.OpenURL ("http://www.simracing.example/Portal/news.php");
		}
		
				if(selected == 5)
		{
		Application.OpenURL ("https://www.facebook.com/groups/000000000000000/");
		}
	}
}
