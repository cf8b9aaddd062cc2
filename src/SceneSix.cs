/*
 * Runs a face-care screen in steps, each of which sets one of check_1 to check_4. Once all four
 * are true, Update plays the ready effects a single time. The hair remover and towel are moved by
 * tweens, and their drag_for_facewash component is removed while a tween or effect runs. The play
 * button saves a makeup flag in PlayerPrefs and loads the selection screen.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneSix : MonoBehaviour {

    /// <summary>
    /// check_2 is set when the second hair pass ends, and check_3 by towel once all three pimple
    /// flags are true.
    /// </summary>
    public bool
        check_1,
        check_2,
        check_3,
        check_4,
        hair_2,
        pimple_check1,
        pimple_check2,
        pimple_check3,
        towel_check1,
        towel_check2,
        towel_check3,
        p1, p2, p3, p4,p5,
        machine_left = true,
        machine_right = true,
        tuser_left = true, 
        tuser_right = true;

    bool once = true;

    public bool
        hair_1 = true;          //Remove hair for the first time.

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Unlike SceneFour, nothing stored is cleared before leaving.
            GameManager.Instance.name = "Selection";
            Application.LoadLevel("Loading");
        }

        if(check_1 && check_2 && check_3 && check_4 && once)
        {
            GameObject.Find("Ready").transform.GetComponent<ParticleSystem>().Play();
            GameObject.Find("stardd").transform.GetComponent<ParticleSystem>().Play();
            DOTween.Play("20");
            once = false;
        }
 
    }

    public void btn()                                                       //Method for "Let start makeup" Button :  موالات برای دکمه شروع میک آپ
    {

        GameObject.Find("play_wave").GetComponent<AudioSource>().Play();
        StartCoroutine(play_btn_c());
    }

    IEnumerator play_btn_c()                                                //Coroutine for "Let start makeup" Button :  روال برای دکمه شروع آرایش
    {

        yield return new WaitForSeconds(0.5f);
        // The flag is saved as 1 only after the 0.5 s wait, just before the level load.
        PlayerPrefs.SetInt("makeup", 1);
        GameManager.Instance.name = "Selection";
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

    public void towel()
    {
        // Ends the towel drag. With all three pimple flags set, the pimple remover loses its drag
        // component and check_3 is set. Otherwise a drag_for_facewash is added to the remover so
        // it can be used again.
        Destroy(GameObject.Find("Towel").transform.GetComponent<drag_for_facewash>());

        if (pimple_check1 && pimple_check2 && pimple_check3)
        {
            Destroy(GameObject.Find("Pimple_remover").transform.GetComponent<drag_for_facewash>());
            FindObjectOfType<SceneSix>().for_check_3();
        }
        else
        {
            GameObject.Find("Pimple_remover").AddComponent<drag_for_facewash>();
        }
        // The towel tweens to a fixed point over 0.5 s, while Eyes_copy is hidden and Eyes shown.
        GameObject.Find("Towel").transform.DOMove(new Vector2(4.845843f, -1.443073f), 0.5f);
        GameObject.Find("Eyes_copy").transform.GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Eyes").transform.GetComponent<MeshRenderer>().enabled = true;
        Cursor.visible = true;
    }

    public void animation1()
    {
        // Stops the remover being dragged and tweens it over 0.5 s to the first hair spot;
        // reachpoint1 runs on arrival. animation2 does the same for the second spot.
        Destroy(GameObject.Find("Hair_remover").transform.GetComponent<drag_for_facewash>());
        GameObject.Find("Hair_remover").transform.DOMove(new Vector2(0.42f, -1.14f), 0.5f).OnComplete(reachpoint1);

    }

    public void animation2()
    {
        Destroy(GameObject.Find("Hair_remover").transform.GetComponent<drag_for_facewash>());
        GameObject.Find("Hair_remover").transform.DOMove(new Vector2(-0.51f, -1.3f), 0.5f).OnComplete(reachpoint2);

    }

    public void reachpoint1()
    {

        // The cutting sound started here is stopped by remove_effect 2.5 s later.
        GameObject.Find("Hair_remover").AddComponent<DownArrowEffect>();
        GameObject.Find("Cutting_wave").GetComponent<AudioSource>().Play();
        StartCoroutine(remove_effect());
    }

    public void reachpoint2()
    {

        GameObject.Find("Hair_remover").AddComponent<DownArrowEffect>();
        GameObject.Find("Cutting_wave").GetComponent<AudioSource>().Play();
        StartCoroutine(remove_effect1());
    }

    IEnumerator remove_effect()
    {
        // The first four hair meshes vanish at once with a particle burst. After 2.5 s the remover
        // regains dragging and snaps to its rest point through a zero-length tween. hair_1 and
        // hair_2 then record that the first pass is done and the second is pending.
        GameObject.Find("Extra_hair_pr1").transform.GetComponent<ParticleSystem>().Play();
        GameObject.Find("Extra_hair1").transform.GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Extra_hair2").transform.GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Extra_hair3").transform.GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Extra_hair4").transform.GetComponent<MeshRenderer>().enabled = false;

        yield return new WaitForSeconds(2.5f);


        GameObject.Find("Hair_remover").GetComponent<iTween>().enabled = false;
        GameObject.Find("Cutting_wave").GetComponent<AudioSource>().Stop();
        Destroy(GameObject.Find("Hair_remover").GetComponent<DownArrowEffect>());
        GameObject.Find("Hair_remover").AddComponent<drag_for_facewash>();
        GameObject.Find("Hair_remover").transform.DOMove(new Vector2(-0.51f, -3.89f), 0);

        Cursor.visible = true;

        hair_1 = false;
        hair_2 = true;


    }

    IEnumerator remove_effect1()
    {
        GameObject.Find("Extra_hair_pr2").transform.GetComponent<ParticleSystem>().Play();
        GameObject.Find("Extra_hair5").transform.GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Extra_hair6").transform.GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Extra_hair7").transform.GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Extra_hair8").transform.GetComponent<MeshRenderer>().enabled = false;

        yield return new WaitForSeconds(2.5f);

        // Unlike remove_effect, no drag_for_facewash is added back, so the remover stays at its
        // rest point; the pass ends by setting check_2.
        GameObject.Find("Hair_remover").GetComponent<iTween>().enabled = false;
        GameObject.Find("Cutting_wave").GetComponent<AudioSource>().Stop();
        Destroy(GameObject.Find("Hair_remover").GetComponent<DownArrowEffect>());
        GameObject.Find("Hair_remover").transform.DOMove(new Vector2(-0.51f, -3.89f), 0);
        Cursor.visible = true;
        hair_2 = false;
        FindObjectOfType<SceneSix>().for_check_2();
    }

}
