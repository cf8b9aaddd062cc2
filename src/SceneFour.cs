/*
 * Drives a nail-decoration screen. UI buttons call the change methods, which swap sprites on named
 * scene objects. The choices are recorded in GameManager's per-hand arrays at the slot given by
 * hand_count, which Start moves forward before anything is stored. Choosing polish shows the
 * polish_obj tree and clears the nail, paint and sticker sprites, while the other choices hide
 * that tree. Escape clears everything stored, but the play button leaves with the choices kept.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class SceneFour : MonoBehaviour {

    /// <summary>
    /// Indexed by the int passed from the UI; an index past an array's length throws when the
    /// matching change method runs.
    /// </summary>
    public Sprite[] nails;
    public Sprite[] paint;
    public Sprite[] stickers;
    public Sprite[] background;
    public Sprite[] polish;
    public GameObject polish_obj;
    /// <summary>
    /// Set by the for_check methods; Update starts the ready effects as soon as any one of check_1,
    /// check_2 or check_3 is true.
    /// </summary>
    public bool check_1, check_2, check_3 , check_4;
    /// <summary>
    /// Starts at 2 and grows by one on every polish, nail, paint or sticker change.
    /// </summary>
    int layer_count = 2;
    bool once = true;

    void Start()
    {
        // Raises hand_count by one while it is 0 to 5, so a count of 0 makes this visit write to
        // slot 1. A count of 6 or more is left unchanged, so later visits keep writing to that
        // same slot.
        if (GameManager.Instance.hand_count == 0)
        {
            GameManager.Instance.hand_count = 1;
        }
        else if (GameManager.Instance.hand_count == 1)
        {
            GameManager.Instance.hand_count = 2;
        }
        else if (GameManager.Instance.hand_count == 2)
        {
            GameManager.Instance.hand_count = 3;
        }
        else if (GameManager.Instance.hand_count == 3)
        {
            GameManager.Instance.hand_count = 4;
        }
        else if (GameManager.Instance.hand_count == 4)
        {
            GameManager.Instance.hand_count = 5;
        }
        else if (GameManager.Instance.hand_count == 5)
        {
            GameManager.Instance.hand_count = 6;
        }

        // Only these two panels scroll on load; the others scroll only when their _scroll method
        // is called.
        StartCoroutine(AutoScroll(GameObject.Find("Main_Panel").GetComponent<ScrollRect>(), 1, 0, 1));
        StartCoroutine(AutoScroll(GameObject.Find("Polish_Panel").GetComponent<ScrollRect>(), 1, 0, 1)); //Automatic Scrolling
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Clears every stored choice before leaving, so going back to selection discards this
            // round.
            reset();
            GameManager.Instance.name = "Selection";
            Application.LoadLevel("Loading");
        }


        if (check_2 || check_3 || check_1)
        {
            if (once)
            {
                // Ready and stardd must exist in the scene; GameObject.Find returns null otherwise
                // and the GetComponent call then throws.
                GameObject.Find("Ready").transform.GetComponent<ParticleSystem>().Play();
                GameObject.Find("stardd").transform.GetComponent<ParticleSystem>().Play();
                DOTween.Play("20");
                once = false;
            }
        }

    }

    /// <summary>
    /// Waits 0.3 s, then moves both axes linearly from startPosition to endPosition over duration
    /// seconds.
    /// </summary>
    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.3f);
        float t = 0;

        while (t < 1)
        {
            // At 60 fps with duration 1, t grows by about 0.016 a frame and needs about 60 frames.
            // Mathf.Lerp clamps any overshoot past 1 to endPosition. A duration of 0 makes t
            // infinite on the first step, so the position jumps straight to the end.
            t += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            yield return null;
        }
    }

    public void count_sticker(int num)
    {
        // Needs hand_count to be a valid index into hand_sticker. reset clears seven slots and Start
        // can raise the count to 6, so the array length has to cover that index.
        GameManager.Instance.hand_sticker[GameManager.Instance.hand_count] = num;
    }

    public void count_polish(int num)
    {
        // polish_change never writes hand_polish, so this is the only place the polish choice is
        // recorded.
        GameManager.Instance.hand_polish[GameManager.Instance.hand_count] = num;
    }
    public void count_paint(int num)
    {
        GameManager.Instance.hand_paint[GameManager.Instance.hand_count] = num;
    }
    public void paint_scroll()
    {
        StartCoroutine(AutoScroll(GameObject.Find("Paint_Panel").GetComponent<ScrollRect>(), 1, 0, 1)); //Automatic Scrolling
    }

    public void Sticker_scroll()
    {
        StartCoroutine(AutoScroll(GameObject.Find("Sticker_Panel").GetComponent<ScrollRect>(), 1, 0, 1)); //Automatic Scrolling
    }

    public void Background_scroll()
    {
        StartCoroutine(AutoScroll(GameObject.Find("Background_Panel").GetComponent<ScrollRect>(), 1, 0, 1)); //Automatic Scrolling
    }

    public void Color_scroll()
    {
        StartCoroutine(AutoScroll(GameObject.Find("Color_Panel").GetComponent<ScrollRect>(), 1, 0, 1)); //Automatic Scrolling
    }

    public void Polish_scroll()
    {
        StartCoroutine(AutoScroll(GameObject.Find("Polish_Panel").GetComponent<ScrollRect>(), 1, 0, 1)); //Automatic Scrolling
    }

    /// <summary>
    /// Plays the button sound and loads the next screen 0.5 s later without calling reset, so the
    /// stored choices stay in GameManager.
    /// </summary>
    public void btn()
    {
        GameObject.Find("play_wave").GetComponent<AudioSource>().Play();
        StartCoroutine(play_btn_c());
    }

    IEnumerator play_btn_c()
    {

        yield return new WaitForSeconds(0.5f);
        GameManager.Instance.name = "Nail_change8";
        Application.LoadLevel("Loading");
    }


    public void for_check_1()
    {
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

    public void magic_sound()
    {
        GameObject.Find("Magic_wave").GetComponent<AudioSource>().Play();

        GameObject.Find("Circle_pr").transform.GetComponent<ParticleSystem>().Play();

    }

    public void polish_change(int i)
    {
        // Enables the polish tree and clears the nail, paint and sticker sprites. It also zeroes
        // the current hand's stored paint and sticker choices, so the record matches what is
        // shown.
        layer_count++;
        masking_unable(polish_obj);

        GameObject.Find("Polish").transform.GetComponent<SpriteRenderer>().sprite = polish[i];
        GameObject.Find("Nails").transform.GetComponent<SpriteRenderer>().sprite = null;
        GameObject.Find("Paint").transform.GetComponent<SpriteRenderer>().sprite = null;
        GameObject.Find("Sticker").transform.GetComponent<SpriteRenderer>().sprite = null;
        GameManager.Instance.hand_paint[GameManager.Instance.hand_count] = 0;
        GameManager.Instance.hand_sticker[GameManager.Instance.hand_count] = 0;
    }

    public void nails_change(int i)
    {
        layer_count++;
        // Clears the Polish and Paint sprites but leaves stickers and all stored choices as they
        // are.
        masking_desable(polish_obj);

        GameObject.Find("Nails").transform.GetComponent<SpriteRenderer>().sprite = nails[i];
        GameObject.Find("Polish").transform.GetComponent<SpriteRenderer>().sprite = null;
        GameObject.Find("Paint").transform.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void paint_change(int i)
    {
        layer_count++;
        // Hides the polish tree but leaves the Nails sprite in place.
        masking_desable(polish_obj);

        GameObject.Find("Paint").transform.GetComponent<SpriteRenderer>().sprite = paint[i];
    }

    public void stickers_change(int i)
    {
        layer_count++;
        masking_desable(polish_obj);
        GameObject.Find("Sticker").transform.GetComponent<SpriteRenderer>().sprite = stickers[i];
        GameObject.Find("Sticker1").transform.GetComponent<SpriteRenderer>().sprite = stickers[i];
    }
    public void background_change(int i)
    {

        // The sound starts at once, but the sprite swap and star bursts wait 0.5 s. An
        // out-of-range i therefore fails only when the coroutine resumes.
        GameObject.Find("Background_wave").GetComponent<AudioSource>().Play();
        StartCoroutine(background_music(i));
    }

    IEnumerator background_music(int i)
    {

        yield return new WaitForSeconds(0.5f);

        GameObject.Find("Star_pr1").transform.GetComponent<ParticleSystem>().Play();
        GameObject.Find("Star_pr2").transform.GetComponent<ParticleSystem>().Play();

        GameObject.Find("Background").transform.GetComponent<SpriteRenderer>().sprite = background[i];
    }

    /// <summary>
    /// Walks every descendant of obj depth first and activates each one except objects named "P".
    /// Those keep their state, but their children are still visited.
    /// </summary>
    public void masking_unable(GameObject obj)
    {
        if (obj.name != "P")
        {
            obj.SetActive(true);
        }
        foreach (Transform child in obj.transform)
        {
            masking_unable(child.gameObject);
        }
    }

    /// <summary>
    /// Mirror of masking_unable: deactivates everything except objects named "P", still descending
    /// into the children of inactive objects.
    /// </summary>
    public void masking_desable(GameObject obj)
    {
        if (obj.name != "P")
        {
            obj.SetActive(false);
        }

        foreach (Transform child in obj.transform)
        {
            masking_desable(child.gameObject);
        }
    }

    /// <summary>
    /// Sets the hand and foot counts to 0 and clears the seven slots of every per-hand and
    /// per-foot array, so the next round starts with no stored choices.
    /// </summary>
    void reset()
    {
        GameManager.Instance.foot_count = 0;
        GameManager.Instance.hand_count = 0;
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
