/*
 * Reloads the current level by its index, restarting it from scratch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class restart : MonoBehaviour {

  public void Restart()
  {
    Application.LoadLevel(Application.loadedLevel);
  }
}
