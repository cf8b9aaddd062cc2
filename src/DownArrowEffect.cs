/*
 * Bobs the object 0.2 units down and back forever in half-second eased swings, with z set to 0.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(transform.position.x,transform.position.y-0.2f, 0), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
    }
}
