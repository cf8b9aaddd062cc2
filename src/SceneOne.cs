/*
 * Steps through a wax-removal sequence and counts finished steps in next_check. When the count
 * reaches 3, Update plays the finishing particle effects and enables the button collider, once.
 * add_drag_for_feet swaps the wax object's drag_for for drag_for_feet after a short delay.
 * wax_flick or wax_flick_mini then strips that component, swaps gel objects, hides the hairs,
 * plays sounds, tweens the wax away and adds one step. Escape clears shared GameManager progress
 * before loading the Loading scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneOne : MonoBehaviour
{
		/// <summary>
		/// Step counter raised by change; the finishing block in Update fires only when it equals
		/// exactly 3.
		/// </summary>
		public int next_check;

		/// <summary>
		/// Set false after the finishing block runs, so the effects start only on the first frame
		/// the counter is 3.
		/// </summary>
		private bool once = true;

		// Use this for initialization
		void Start()
		{
		}
	
		// Update is called once per frame
		void Update()
		{
				if (Input.GetKey(KeyCode.Escape)) {
						reset ();
						GameManager.Instance.name = "Selection";
						Application.LoadLevel ("Loading");
				}

				if (next_check == 3 && once) {
						GameObject.Find ("Ready").transform.GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("stardd").transform.GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("Point").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("Button").GetComponent<BoxCollider> ().enabled = true;

						once = false;
				}
		}

		public void btn ()
		{
				GameManager.Instance.name = "Feet_Nail";
		
				Application.LoadLevel ("Loading");
		}

		public void add_drag_for_feet ()
		{
				// Destroy is deferred to the end of the frame, so the 0.2 s wait in add lets the
				// old drag component and collider go before the replacements are added.
				Destroy (GameObject.Find ("Wax").GetComponent<drag_for> ());
				Destroy (GameObject.Find ("Wax").GetComponent<BoxCollider> ());

				Cursor.visible = true;

				StartCoroutine (add ());
		}

		IEnumerator add ()
		{
				yield return new WaitForSeconds (0.2f);

				GameObject.Find ("Wax").AddComponent<drag_for_feet> ();
				GameObject.Find ("Wax").AddComponent<BoxCollider> ();
		}

		public void wax_flick ()
		{
				Destroy (GameObject.Find ("Wax").GetComponent<drag_for_feet> ());
		


				// A zero-duration DOScale acts as an instant swap: each gel object is hidden and
				// its doubled-name partner shown.
				GameObject.Find ("Wax_Gel").transform.DOScale (new Vector2 (0, 0), 0);
				GameObject.Find ("Wax_Gell").transform.DOScale (new Vector2 (1, 1), 0);
				GameObject.Find ("Wax_Gel1").transform.DOScale (new Vector2 (0, 0), 0);
				GameObject.Find ("Wax_Gel11").transform.DOScale (new Vector2 (1, 1), 0);
				GameObject.Find ("Wax_Gel2").transform.DOScale (new Vector2 (0, 0), 0);
				GameObject.Find ("Wax_Gel22").transform.DOScale (new Vector2 (1, 1), 0);
				GameObject.Find ("Wax_Gel3").transform.DOScale (new Vector2 (0, 0), 0);
				GameObject.Find ("Wax_Gel33").transform.DOScale (new Vector2 (1, 1), 0);
				GameObject.Find ("Wax").transform.DOScale (new Vector2 (1.4f, 1.4f), 0);
		
				// The 0.1 s move chains into wax_away, which rotates the wax 180 degrees and
				// slides it to (9.5, -2.75) over 1 s.
				GameObject.Find ("Wax").transform.DOMove (new Vector3 (-1.87f, 1.34f), 0.1f).OnComplete (wax_away);

				GameObject.Find ("Hairs").transform.DOScale (new Vector2 (0, 0), 0);

				GameObject.Find ("Ripping_Off").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("Oouch").GetComponent<AudioSource> ().PlayDelayed (0.3f);

				// Each flick counts as one step toward the threshold of 3.
				change ();

				Cursor.visible = true;
		}

		public void wax_flick_mini ()
		{
				Destroy (GameObject.Find ("Wax").GetComponent<drag_for_feet> ());
		

				// Same flick as wax_flick, but only the single mini gel pair is swapped; wax_away1
				// repeats wax_away's motion.
				GameObject.Find ("Wax_Gel_Mini").transform.DOScale (new Vector2 (0, 0), 0);
				GameObject.Find ("Wax_Gel_Mini1").transform.DOScale (new Vector2 (1, 1), 0);
				GameObject.Find ("Wax").transform.DOScale (new Vector2 (1.4f, 1.4f), 0);
		
				GameObject.Find ("Wax").transform.DOMove (new Vector3 (-1.87f, 1.34f), 0.1f).OnComplete (wax_away1);

				GameObject.Find ("Hairs").transform.DOScale (new Vector2 (0, 0), 0);
				GameObject.Find ("Ripping_Off").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("Oouch").GetComponent<AudioSource> ().PlayDelayed (0.3f);
				change ();

				Cursor.visible = true;
		}

		void wax_away ()
		{
				GameObject.Find ("Wax").transform.DORotate (new Vector3 (0, 0, 180), 0.5f);
				GameObject.Find ("Wax").transform.DOMove (new Vector3 (9.5f, -2.75f), 1f);
		
		}

		void wax_away1 ()
		{
				GameObject.Find ("Wax").transform.DORotate (new Vector3 (0, 0, 180), 0.5f);
				GameObject.Find ("Wax").transform.DOMove (new Vector3 (9.5f, -2.75f), 1f);
		
		}

		public void change ()
		{
				// Public, so other objects can also advance the step count.
				next_check++;
		}

		void reset ()
		{
				// Zeroes both counters and the per-slot arrays, so the next selection starts with
				// no saved progress.
				GameManager.Instance.foot_count = 0;
				GameManager.Instance.hand_count = 0;
				// Seven slots are cleared per array, so each of these arrays needs at least seven
				// elements.
				for (int i = 0; i < 7; i++) {
						GameManager.Instance.foot_paint [i] = 0;
						GameManager.Instance.foot_polish [i] = 0;
						GameManager.Instance.foot_sticker [i] = 0;
								
						GameManager.Instance.hand_paint [i] = 0;
						GameManager.Instance.hand_polish [i] = 0;
						GameManager.Instance.hand_sticker [i] = 0;
				}

		}
}
