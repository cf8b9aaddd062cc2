using UnityEngine;

/// <summary>
/// Lets the player drag a tool: while dragged it follows the pointer (z kept) with the cursor
/// hidden; on release the cursor shows again.
/// </summary>
public class drag_for : MonoBehaviour {

	void OnMouseDrag () {
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		transform.position = new Vector3 (point.x, point.y, transform.position.z);
		Cursor.visible = false;
	}

	void OnMouseUp () {
		Cursor.visible = true;
	}
}
