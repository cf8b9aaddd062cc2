/*
 * Runs the pause menu. pause slides six buttons out from PauseBtn and enables the BoxColliders on
 * PauseBtn's children; close slides them back onto PauseBtn and disables those colliders. Buttons
 * are found by name on every call, so objects named rate, back, home, restart, close, fb and
 * PauseBtn must be active. home, back and restart wait half a second before changing scene. home
 * and back first clear GameManager's counters and arrays and set GameManager.Instance.name, then
 * load the Loading scene.
 */
using UnityEngine;
using System.Collections;
using DMAdBox;
using DG.Tweening;

public class Pause_Menu_New : MonoBehaviour {
    /// <summary>
    /// True sends home and fb to negative local X, false to positive X; the Y targets are the same
    /// either way.
    /// </summary>
    public bool Right;
	// Use this for initialization
	void Start () {

	}
    public void close()
    {
        // Every child of PauseBtn needs a BoxCollider, or GetComponent returns null and the
        // assignment throws.
        for (int i = 0; i < GameObject.Find("PauseBtn").transform.childCount; i++)
        {
            GameObject.Find("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
        }
        // DOMove targets world position, so the buttons gather on PauseBtn wherever it sits, over
        // 0.5 seconds.
        GameObject.Find("rate").transform.DOMove(GameObject.Find("PauseBtn").transform.position, .5f);
        GameObject.Find("back").transform.DOMove(GameObject.Find("PauseBtn").transform.position, .5f);
        GameObject.Find("home").transform.DOMove(GameObject.Find("PauseBtn").transform.position, .5f);
        GameObject.Find("restart").transform.DOMove(GameObject.Find("PauseBtn").transform.position, .5f);
        GameObject.Find("close").transform.DOMove(GameObject.Find("PauseBtn").transform.position, .5f);
        GameObject.Find("fb").transform.DOMove(GameObject.Find("PauseBtn").transform.position, .5f);
        PressSound();
    }
    public void pause()
    {
        PressSound();
        if (Right)
        {
            // Targets are local to each button's parent: home and fb move sideways, the others
            // stack downward.
            GameObject.Find("rate").transform.DOLocalMoveY(-2.31f, 0.5f);
            GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(-.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-.78f, 0.5f);
            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
            GameObject.Find("fb").transform.DOLocalMoveX(-1.642f, 0.5f);
        }
        else
        {
            GameObject.Find("rate").transform.DOLocalMoveY(-2.31f, 0.5f);
            GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-.78f, 0.5f);
            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
            GameObject.Find("fb").transform.DOLocalMoveX(1.642f, 0.5f);
        }
        // Colliders are enabled at once, while the buttons are still sliding out.
        for (int i = 0; i < GameObject.Find("PauseBtn").transform.childCount; i++) {
            GameObject.Find("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
        }
    }
    public void home()
    {
        PressSound();
        StartCoroutine(w_home());
    }
   
    public void restart()
    {
        PressSound();
        StartCoroutine(w_restart());
    }
    public void back()
    {
        PressSound();
        StartCoroutine(w_back());
    }
    public void rate()
    {
        PressSound();
        StartCoroutine(w_rate());
    }
    
    public void PressSound()
    {

    }

    /// <summary>
    /// The 0.5 second wait in each coroutine equals the tween duration used in pause and close.
    /// </summary>
    IEnumerator w_rate()
    {
        yield return new WaitForSeconds(0.5f);
         Application.OpenURL("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
        
    }
    
    IEnumerator w_back()
    {
        yield return new WaitForSeconds(0.5f);
        reset();
        GameManager.Instance.name = "Selection";
         Application.LoadLevel("Loading");
    }
    IEnumerator w_restart()
    {
        yield return new WaitForSeconds(0.5f);
        // In build index 6 hand_count drops by one, in build index 4 foot_count does; for example
        // hand_count 3 becomes 2 before scene 6 reloads. Other scenes reload with both counts
        // unchanged.
        if (Application.loadedLevel == 6)
        {
            GameManager.Instance.hand_count = GameManager.Instance.hand_count - 1;
        }
        if (Application.loadedLevel == 4)
        {
            GameManager.Instance.foot_count = GameManager.Instance.foot_count - 1;
        }
        Application.LoadLevel(Application.loadedLevel);
    }
    IEnumerator w_home()
    {
        yield return new WaitForSeconds(0.5f);
        reset();
        GameManager.Instance.name = "MainMenu";
         Application.LoadLevel("Loading");
		// The interstitial request is made right after the load request, in the same step.
		DMAD.Instance.ShowInterstitial ("ads");
    }
    
    public void facebook()
    {
        // Two separate lookups; the value printed is then opened as a URL.
        print(FindObjectOfType<Links_Fun>().facebook);
        Application.OpenURL(FindObjectOfType<Links_Fun>().facebook);
    }
    /// <summary>
    /// Called by home and back before leaving, so the next run starts with zero counts and cleared
    /// paint, polish and sticker entries.
    /// </summary>
    void reset()
    {
        GameManager.Instance.foot_count = 0;
        GameManager.Instance.hand_count = 0;
        // Clears entries 0 to 6, so each of these arrays needs at least 7 elements.
        for (int i = 0; i < 7; i++)
        {
            GameManager.Instance.foot_paint[i] = 0;
            GameManager.Instance.foot_polish[i] = 0;
            GameManager.Instance.foot_sticker[i] = 0;

            GameManager.Instance.hand_paint[i] = 0;
            GameManager.Instance.hand_polish[i] = 0;
            GameManager.Instance.hand_sticker[i] = 0;

        }
    }
}
