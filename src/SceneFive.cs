/*
 * Drives a dress-up scene where UI buttons swap sprites on face parts and play sounds or particle
 * effects. Each change method takes a button-supplied index into one of the public sprite arrays
 * and applies that sprite to GameObjects looked up by name. The four check flags are set by
 * separate button callbacks, and Update polls them every frame to fire a one-time celebration.
 * AutoScroll animates scroll panels on start and when a panel's scroll method is called. Escape or
 * the play button sets GameManager's name to "Selection" and loads the "Loading" scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class SceneFive : MonoBehaviour {

	public Sprite[] lips_stick;
	public Sprite[] lens;
	public Sprite[] shades;
	public Sprite[] shade;
	public Sprite[] base_color;
	
	public bool check_1;
	public bool check_2;	
	public bool check_3;
	public bool check_4;
	
	/// <summary>
	/// Latches the celebration so it fires only once, since the check flags stay true after being
	/// set and nothing here resets this field.
	/// </summary>
	private bool once = true;
	
	void Start () 
	{
		// Both panels sweep from their far end back to 0 after AutoScroll's initial delay.
		StartCoroutine(AutoScroll(GameObject.Find("Main_Panel").GetComponent<ScrollRect>(), 1f, 0f, 1f));
		StartCoroutine(AutoScroll(GameObject.Find("Lipstrick_Panel").GetComponent<ScrollRect>(), 1f, 0f, 1f));
	}
	
	// Update is called once per frame
	void Update () 
	{
		// back button	
		if (Input.GetKey(KeyCode.Escape))
		{						
						GameManager.Instance.name = "Selection";
						Application.LoadLevel("Loading");	
		}
		
		// smoke pop out			
		if (check_1 && check_2 && check_3 && check_4 && once)
		{
			GameObject.Find("Ready").GetComponent<ParticleSystem>().Play();	
		   GameObject.Find("stardd").GetComponent<ParticleSystem>().Play();	
			
			// Plays every DOTween tween registered under the id "20".
			DOTween.Play("20");
			once = false;
		}
	}
	
	/// <summary>
	/// Waits 0.3 s, then advances t by deltaTime/duration each frame and writes the same lerped
	/// value to both axes. With duration 1 at 60 fps, t grows about 0.0167 per frame, reaching 1
	/// after roughly 60 frames. Mathf.Lerp clamps t, so the final frame lands exactly on
	/// endPosition even if t overshoots.
	/// </summary>
	IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{
		yield return new WaitForSeconds(0.3f);
		float t = 0.0f;
		while (t < 1f)
		{
			t += Time.deltaTime / duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			yield return null; 
		}
	}
	
	//---------------------- scroll functions    -----------------------//
		 public void Lipstrick_scroll ()
		 {
		 StartCoroutine(AutoScroll(GameObject.Find("Lipstrick_Panel").GetComponent<ScrollRect>(), 1f, 0f, 1f));		
		 }
		
		public void Lens_scroll ()
		{
		 StartCoroutine(AutoScroll(GameObject.Find("Lens_Panel").GetComponent<ScrollRect>(), 1f, 0f, 1f));		
		}
		
		public void Shades_scroll ()
		{
		 StartCoroutine(AutoScroll(GameObject.Find("Shades_Panel").GetComponent<ScrollRect>(), 1f, 0f, 1f));		
		}
		
		public void Base_scroll ()
		{
		 StartCoroutine(AutoScroll(GameObject.Find("Base_Panel").GetComponent<ScrollRect>(), 1f, 0f, 1f));		
		}
		
		public void Polish_scroll ()
		{
		 StartCoroutine(AutoScroll(GameObject.Find("Polish_Panel").GetComponent<ScrollRect>(), 1f, 0f, 1f));		
		}
		//--------------------------------------------------------------//
	
	// play sound on play button click and switch the scene
	public void btn ()
	{
		GameObject.Find("play_wave").GetComponent<AudioSource>().Play ();		
	    StartCoroutine (play_btn_c ());
	}
	
	 /// <summary>
	 /// The 0.5 s wait gives the play_wave sound time to start before the scene is replaced.
	 /// </summary>
	 IEnumerator play_btn_c ()
	 {
	 
		yield return new WaitForSeconds (0.5f);
		// Stores 1 under the "foot" key in PlayerPrefs before the scene change.
		PlayerPrefs.SetInt("foot", 1);
		GameManager.Instance.name = "Selection";
		Application.LoadLevel("Loading");		
	 }
	
	// functions for checking varaible
	public void for_check_1()
	{
		// These callbacks only ever set their flag; the celebration in Update needs all four.
		check_1 = true;
	}
	
	public void for_check_2()
	{
		check_2 = true;
	}
	
	public void for_check_3()
	{
		check_3 = true;
	}
	
	public void for_check_4()
	{
		check_4 = true;
	}
	//----------------------------------------------------//
	
	// buttons on cliks functions
	public void lipstick_change (int i)
	{
		// i must be a valid index into lips_stick, or the lookup throws.
		GameObject.Find("Lips").transform.GetComponent<SpriteRenderer>().sprite = lips_stick[i];		
	}
	
	public void lens_change (int i)
	{
		GameObject.Find("Lens_R").transform.GetComponent<SpriteRenderer>().sprite = lens[i];
		GameObject.Find("Lens_L").transform.GetComponent<SpriteRenderer>().sprite = lens[i];
	}
	
	public void shades_change (int i)
	{
		GameObject.Find("Eyeshades_R").transform.GetComponent<SpriteRenderer>().sprite = shades[i];
		GameObject.Find("Eyeshades_L").transform.GetComponent<SpriteRenderer>().sprite = shades[i];
		// A zero-duration DOScale applies the scale to Eyelashes at once. The Vector2 converts
		// implicitly, so z becomes 0.
		GameObject.Find("Eyelashes").transform.DOScale(new Vector2(1f, 1f), 0);
	}
	
	public void with_shades (int i )
	{
		GameObject.Find("eyes1").transform.GetComponent<SpriteRenderer>().sprite = shade[i];
		// shade holds pairs, so i must be at most length minus 2. For example, i = 2 puts shade[2]
		// on eyes1 and shade[3] on eyes2.
		GameObject.Find("eyes2").transform.GetComponent<SpriteRenderer>().sprite = shade[i+1];
		GameObject.Find("Eyelashes").transform.DOScale(new Vector2(1f, 1f), 0);
	}
	public void base_change (int i)
	{
		GameObject.Find("Base_L").transform.GetComponent<SpriteRenderer>().sprite = base_color[i];
	}
	
	//------------------------------------//
	
	// sound functions
	public void button_sound ()
	{
		// Each sound method plays the AudioSource on the GameObject with that exact name.
		GameObject.Find("button_click").GetComponent<AudioSource>().Play ();
	}
	public void magic_sound ()
	{
		GameObject.Find("Magic_wave").GetComponent<AudioSource>().Play ();
	}
		
   public void bubble_sound ()
	{
		GameObject.Find("bubble").GetComponent<AudioSource>().Play ();
	}
	
	public void wooch_sound ()
	{
		GameObject.Find("wooch").GetComponent<AudioSource>().Play ();
	}
	//---------------------------------------------//
	
	// circle colors on buttons clicks
	public void purple()
	{
		// Each colour method bursts the particle system on its matching Circle_ object.
		GameObject.Find("Circle_purple").transform.GetComponent<ParticleSystem>().Play();
	}
	
	public void red()
	{
		GameObject.Find("Circle_red").transform.GetComponent<ParticleSystem>().Play();
	}
	
	public void green()
	{
		GameObject.Find("Circle_green").transform.GetComponent<ParticleSystem>().Play();
	}
	
	public void yellow()
	{
		GameObject.Find("Circle_yellow").transform.GetComponent<ParticleSystem>().Play();
	}
	
	public void blue()
	{
		GameObject.Find("Circle_blue").transform.GetComponent<ParticleSystem>().Play();
	}
	
	public void orange()
	{
		GameObject.Find("Circle_orange").transform.GetComponent<ParticleSystem>().Play();
	}
	
	public void pink()
	{
		GameObject.Find("Circle_pink").transform.GetComponent<ParticleSystem>().Play();
	}
	//-------------------------------------------------//
}
