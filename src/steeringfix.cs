using UnityEngine;

public class steeringfix : MonoBehaviour {
  public Transform carcollection;
  public Transform carcollectionposition;
  

  // Use this for initialization
  void Start()
  {
    carcollection.transform.rotation = carcollectionposition.transform.rotation;
  }


  // Update is called once per frame
  void Update()
  {

  }
}
