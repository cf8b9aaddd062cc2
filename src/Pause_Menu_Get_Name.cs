/*
 * Forwards a click on a pause-menu object to the matching Pause_Menu_New method, choosing it by
 * the clicked GameObject's name. The script sits on each button, and Unity calls OnMouseDown when
 * that button's collider is clicked.
 */
using UnityEngine;

public class Pause_Menu_Get_Name : MonoBehaviour {
    /// <summary>
    /// This field hides the inherited name property, and it is set to the GameObject's name on each
    /// click.
    /// </summary>
    [HideInInspector]
    public string name;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Needs a collider on this object. Names are compared exactly, so a name matching none of the
	/// seven does nothing. FindObjectOfType searches on each click, so a Pause_Menu_New must be in
	/// the scene.
	/// </summary>
	void OnMouseDown()
	{
        name = this.gameObject.name;
        if (name == "PauseBtn")
        {
            FindObjectOfType<Pause_Menu_New>().pause();
        }
        if (name == "close")
        {
            FindObjectOfType<Pause_Menu_New>().close();
        }
        if (name == "home")
        {
            FindObjectOfType<Pause_Menu_New>().home();
        }
        if (name == "restart")
        {
            FindObjectOfType<Pause_Menu_New>().restart();
        }
        if (name == "back")
        {
            FindObjectOfType<Pause_Menu_New>().back();
        }
        if (name == "rate")
        {
            FindObjectOfType<Pause_Menu_New>().rate();
        }
        if (name == "fb")
        {
            FindObjectOfType<Pause_Menu_New>().facebook();
        }
	}
}
