// Stand-ins for the iTween, Simple Waypoint System (SWS) and DOTween plug-ins, not the plug-ins:
// iTween's Hash and ScaleTo, which really tween, and only the names that LevelManager's field and
// using need from the other two.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>
    /// Takes the given axes ("x", "y", "z") of target's localScale there over "time" seconds after
    /// "delay", then sends "oncomplete" to "oncompletetarget" unless that name is empty.
    /// </summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.StartCoroutine(tween.Scale(args));
    }

    IEnumerator Scale(Hashtable args)
    {
        yield return new WaitForSeconds(Get(args, "delay", 0));
        Vector3 from = transform.localScale;
        Vector3 to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
        float time = Get(args, "time", 0);
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            transform.localScale = from + (to - from) * (t / time);
            yield return null;
        }
        transform.localScale = to;
        Destroy(this);
        string oncomplete = args["oncomplete"] as string;
        if (!string.IsNullOrEmpty(oncomplete))
            ((GameObject)args["oncompletetarget"]).SendMessage(oncomplete);
    }

    static float Get(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }
}

namespace SWS
{
    public class PathManager : MonoBehaviour { }
}

namespace DG.Tweening
{
    public static class DOTween { }
}
