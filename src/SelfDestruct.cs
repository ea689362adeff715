/*
 * Counts selfDestructTime down by frame time and destroys this GameObject on the first frame the
 * count reaches zero or less.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour {
		/// The time in seconds that this gameobject will wait until it destroys itself.
		public float selfDestructTime = 1;
		
		void Update () {
						selfDestructTime -= Time.deltaTime;		
						
						if(selfDestructTime <= 0){
								Destroy(gameObject);
						}else{
								return;
						}
		}
}
