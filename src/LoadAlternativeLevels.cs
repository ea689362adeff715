/*
 * Each public method loads one fixed scene by name through Application.LoadLevel. The scene comes
 * from the string, not the method name; e.g. f1test loads "stockcartest" and challenge loads
 * "cov".
 */
using UnityEngine; 

public class LoadAlternativeLevels : MonoBehaviour 
	{ 
 
void Update () 
	{ 

} 

public void startcrazyrace() 
{ 
// The name must match a scene added to the build settings for the load to find it.
Application.LoadLevel("crazyrace"); 
} 

public void f1test() 
{ 
	Application.LoadLevel("stockcartest"); 
} 

public void challenge() 
{ 
	Application.LoadLevel("cov"); 
} 

public void cov2() 
{ 
	Application.LoadLevel("cov2"); 
} 

public void venray() 
{ 
	Application.LoadLevel("Venray"); 
} 

public void venrayRC() 
{ 
	Application.LoadLevel("VenrayRC"); 
} 

public void venrayfone() 
{ 
	Application.LoadLevel("VenrayFone"); 
} 

public void cowdenbeath() 
{ 
	Application.LoadLevel("Cowdie"); 
} 

public void ballymena() 
{ 
	Application.LoadLevel("Ballymena"); 
} 

public void ipswich() 
{ 
	Application.LoadLevel("Ipswich"); 
} 

public void specialevent() 
{ 
	Application.LoadLevel("CaravanRace"); 
} 

} 
