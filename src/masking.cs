using UnityEngine;

public class masking : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

		// Held every frame, so dragging across objects hides each one it passes over.
		if (Input.GetMouseButton (0)) { //if there is any mouse input, usually just for phones
			//Projecting Mouse Input onto the 2D Plane that the 2D GameObjects Reside On
			Vector3 temp = Camera.main.ScreenToWorldPoint (Input.mousePosition); 
			Vector2 touchPos = new Vector2 (temp.x,temp.y);
			// A zero direction ray only reports the collider under the point itself.
			RaycastHit2D hit = Physics2D.Raycast (touchPos, Vector2.zero);

			if (hit.collider != null) { 
				hit.collider.gameObject.SetActive(false);
			}
		}
	}
}
