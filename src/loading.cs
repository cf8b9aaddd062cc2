/*
 * Shows a loading screen for a fixed time, then opens the scene named by GameManager. Start runs
 * one coroutine that widens the Bar2 object in two steps, then reads the target name and loads the
 * matching level.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class loading : MonoBehaviour {
		string scene_name;
	// Use this for initialization
	void Start () {
		StartCoroutine(wait_for_start());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator wait_for_start(){
		yield return new WaitForSeconds(2f);
		// Reads Bar2's current scale, so each step adds 0.5 to x on top of the last; a bar at x 1
		// ends at 1.5, then 2.0, about four seconds in.
		GameObject.Find ("Bar2").transform.DOScale(new Vector2(GameObject.Find ("Bar2").transform.localScale.x+0.5f, GameObject.Find ("Bar2").transform.localScale.y), 0.2f);
		yield return new WaitForSeconds (2f);
		GameObject.Find ("Bar2").transform.DOScale(new Vector2(GameObject.Find ("Bar2").transform.localScale.x+0.5f, GameObject.Find ("Bar2").transform.localScale.y), 0.2f);
		yield return new WaitForSeconds (0.5f);
		// Reads the target from GameManager's name field; a name matching no branch loads nothing
		// and leaves this screen up.
		scene_name = GameManager.Instance.name;
		// Separate ifs compare exact, case-sensitive strings, and several names map to a
		// differently named scene, such as Spa to Scene6.
		if(scene_name == "Selection"){
			Application.LoadLevel("Selection");
		}
		if(scene_name == "MainMenu"){
			Application.LoadLevel("MainMenu");
		}
		if(scene_name == "Spa"){
			Application.LoadLevel("Scene6");
		}
		if(scene_name == "Makeup"){
			Application.LoadLevel("Scene5");
		}
		if(scene_name == "Pedicure"){
			Application.LoadLevel("Scene1");
		}
		if(scene_name == "Manecure"){
			Application.LoadLevel("Scene3");
		}
		if(scene_name == "Feet_Nail"){
			Application.LoadLevel("Scene2");
		}
		if(scene_name == "Hand_nail"){
			Application.LoadLevel("Scene4");
		}
		if(scene_name == "Nail_change8"){
			Application.LoadLevel("Scene8");
		}
		if(scene_name == "Nail_change7"){
			Application.LoadLevel("Scene7");
		}

	}
}
