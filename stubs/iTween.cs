// Small replacement of iTween, which NuGet does not serve: MoveTo eases an object to a position
// and, with loopType pingPong, back and forth for as long as its iTween component is enabled.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutSine }
    public enum LoopType { pingPong }

    Vector3 from, to;
    float time;
    bool pingPong;
    double elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>An object has one iTween component: a later MoveTo takes it over and enables it.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = Convert.ToSingle(args["time"]);
        tween.pingPong = args["loopType"] is LoopType.pingPong;
        tween.elapsed = 0;
        tween.enabled = true;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        double k = elapsed / time;
        if (pingPong) k = k % 2 > 1 ? 2 - k % 2 : k % 2;
        // easeOutSine
        transform.position = from + (to - from) * (float)Math.Sin(Math.Min(k, 1) * Math.PI / 2);
    }
}
