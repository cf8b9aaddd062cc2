/*
 * Reacts when the object named Tuser enters this trigger by swapping its sprite, hiding the
 * eyebrows and briefly showing a plate item while the Plate slides away. Once SceneSix reports all
 * five flags set, it also ends dragging and plays the finishing sound and particles.
 */
using UnityEngine;
using DG.Tweening;
public class plate_collider : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "Tuser"){
			GameObject.Find ("Tuser").transform.GetComponent<tk2dSprite>().SetSprite ("tuser1");
			GameObject.Find ("Eyebrows").transform.GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Plate_item1").transform.GetComponent<MeshRenderer>().enabled = true;
			// The item stays visible about two seconds, a one-second delay plus the one-second
			// move, before desable hides it again.
			GameObject.Find ("Plate").transform.DOMove(new Vector2(8.85f, -2.33f), 1.0f).SetDelay (1.0f).OnComplete(desable);
			if(FindObjectOfType<SceneSix>().p1==true && FindObjectOfType<SceneSix>().p2==true && FindObjectOfType<SceneSix>().p3==true && FindObjectOfType<SceneSix>().p4==true && FindObjectOfType<SceneSix>().p5==true){
				FindObjectOfType<SceneSix>().for_check_1();
				// Destroying the drag component ends dragging before Tuser is snapped, with zero
				// duration, to its rest spot.
				Destroy(GameObject.Find ("Tuser").transform.GetComponent<drag_for_facewash>());
				GameObject.Find ("Tuser").transform.DOMove(new Vector2(-2.072531f,-3.86f), 0);
				Cursor.visible = true;
				if(!GameObject.Find("wow").GetComponent<AudioSource>().isPlaying){
					GameObject.Find ("wow").GetComponent<AudioSource>().Play();
				}
				GameObject.Find ("Clear").GetComponent<ParticleSystem>().Play ();
				
				
			}
		}
	}
	void desable(){
		GameObject.Find ("Plate_item1").transform.GetComponent<MeshRenderer>().enabled = false;
	}
}
