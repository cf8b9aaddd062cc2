/*
 * Runs the activity selection screen: on load it unlocks the Makeup, Pedicure and Manecure buttons
 * whose PlayerPrefs flag is 1, and on a button press it plays a short zoom animation before
 * switching scenes. Each public for_ method starts a coroutine that tweens the other three buttons
 * away, moves the chosen one to the centre and scales it up, plays the zoom sound and requests an
 * interstitial ad. After one second the coroutine writes the destination name to
 * GameManager.Instance.name and loads the Loading scene. Escape and btn take the same route with
 * MainMenu as the destination. Spa has no lock check here.
 */
using UnityEngine;
using System.Collections;

using DMAdBox;
using DG.Tweening;


public class selection : MonoBehaviour 
{
	
	
	void Start ()
	{

		// GetInt returns 0 for a missing key, so a feature stays as laid out in the scene until
		// its flag is saved as exactly 1. Unlocking enables the button and hides its lock sprite.
		if (PlayerPrefs.GetInt ("makeup") == 1) {
			GameObject.Find ("Makeup").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("lock_1").GetComponent<SpriteRenderer> ().enabled = false;
				}

		if (PlayerPrefs.GetInt ("foot") == 1) {

			GameObject.Find ("Pedicure").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("lock_2").GetComponent<SpriteRenderer> ().enabled = false;


				}

		if (PlayerPrefs.GetInt ("hand") == 1) {

			GameObject.Find ("Manecure").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("lock_3").GetComponent<SpriteRenderer> ().enabled = false;


				}

	}

	void Update ()
	{
		// Escape does what btn does, returning to MainMenu through the Loading scene.
		if (Input.GetKey (KeyCode.Escape)) {
						GameManager.Instance.name = "MainMenu";
						Application.LoadLevel ("Loading");
				}
	}

	public void btn()
	{
		// The destination is written before LoadLevel, so it is already on the GameManager
		// instance when the scene switch begins.
		GameManager.Instance.name = "MainMenu";
		Application.LoadLevel ("Loading");
	}


	public void for_spa()
	{
		StartCoroutine (spa ());
	}

	public void for_makeup()
	{
		StartCoroutine (makeup ());
	}

	public void for_manecure()
	{
		StartCoroutine (manecure ());
	}

	public void for_pedicure()
	{
		StartCoroutine (pedicure ());
	}



	IEnumerator spa()
	{

	
		// Each other button slides off over 1 second. The chosen one then jumps to the centre with
		// a 0 second move delayed 0.5 seconds and scales to 2.5 over 0.4 seconds, which ends at
		// 0.9 seconds, inside the 1 second wait.
		GameObject.Find("Manecure").transform.DOMove(new Vector2(-2f,11.41f),1f);
		GameObject.Find("Pedicure").transform.DOMove(new Vector2(16.8f,2.8f),1f);
		GameObject.Find("Makeup").transform.DOMove(new Vector2(-2.4f,-10.9f),1f);	
		GameObject.Find("Spa").transform.DOMove(new Vector2(0.07368469f,0.4754529f),0f).SetDelay(0.5f);
		GameObject.Find("Spa").transform.DOScale(new Vector2(2.5f,2.5f),0.4f).SetDelay(0.5f);
		GameObject.Find("zoom").GetComponent<AudioSource>().Play();
		DMAD.Instance.ShowInterstitial ("ads");
		// The wait gives the tweens, sound and ad request time to run before LoadLevel replaces
		// this scene.
		yield return new WaitForSeconds (1f);
		GameManager.Instance.name = "Spa";
		Application.LoadLevel("Loading");

	}


	IEnumerator makeup()
	{
		
		GameObject.Find("Manecure").transform.DOMove(new Vector2(-2.5f,11.3f),1f);
		GameObject.Find("Pedicure").transform.DOMove(new Vector2(14.6f,3.6f),1f);
		GameObject.Find("Spa").transform.DOMove(new Vector2(2.4f,-13.2f),1f);		
		GameObject.Find("Makeup").transform.DOMove(new Vector2(0.07368469f,0.4754529f),0f).SetDelay(0.5f);
		// Here the scale takes 0.8 seconds after the 0.5 second delay, so it is scheduled to end
		// at 1.3 seconds, later than the 1 second wait.
		GameObject.Find("Makeup").transform.DOScale(new Vector2(2.5f,2.5f),0.8f).SetDelay(0.5f);
		GameObject.Find("zoom").GetComponent<AudioSource>().Play();
		DMAD.Instance.ShowInterstitial ("ads");
		yield return new WaitForSeconds (1f);
		GameManager.Instance.name = "Makeup";
		Application.LoadLevel("Loading");
		
	}

	IEnumerator manecure()
	{
		
		// This is the same sequence as makeup with different off-screen targets. The centre point,
		// scale and timings match makeup.
		GameObject.Find("Makeup").transform.DOMove(new Vector2(-2.11f,-10.9f),1f);
		GameObject.Find("Pedicure").transform.DOMove(new Vector2(2.21f,10.98f),1f);
		GameObject.Find("Spa").transform.DOMove(new Vector2(14.16f,-3.27f),1f);		
		GameObject.Find("Manecure").transform.DOMove(new Vector2(0.07368469f,0.4754529f),0f).SetDelay(0.5f);
		GameObject.Find("Manecure").transform.DOScale(new Vector2(2.5f,2.5f),0.8f).SetDelay(0.5f);
		GameObject.Find("zoom").GetComponent<AudioSource>().Play();
		DMAD.Instance.ShowInterstitial ("ads");
		yield return new WaitForSeconds (1f);
		GameManager.Instance.name = "Manecure";
		Application.LoadLevel("Loading");
		
	}
	
	IEnumerator pedicure()
	{

		// The pedicure sequence follows the same pattern, sending Makeup, Manecure and Spa off to
		// their own positions.
		GameObject.Find("Makeup").transform.DOMove(new Vector2(-12.32f,-3.73f),1f);
		GameObject.Find("Manecure").transform.DOMove(new Vector2(-1.56f,11.3f),1f);
		GameObject.Find("Spa").transform.DOMove(new Vector2(2f,-9.59f),1f);		
		GameObject.Find("Pedicure").transform.DOMove(new Vector2(0.07368469f,0.4754529f),0f).SetDelay(0.5f);
		GameObject.Find("Pedicure").transform.DOScale(new Vector2(2.5f,2.5f),0.8f).SetDelay(0.5f);
		GameObject.Find("zoom").GetComponent<AudioSource>().Play();
		DMAD.Instance.ShowInterstitial ("ads");
		yield return new WaitForSeconds (1f);
		GameManager.Instance.name = "Pedicure";
		Application.LoadLevel("Loading");
		
	}

}
