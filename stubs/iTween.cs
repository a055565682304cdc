// Small working replacement for the iTween tweening library, written from this game's calls: ScaleTo
// moves an object's localScale linearly to (x, y) over "time" and back, without end (the callers
// ask only for linear ping-pong); Stop ends that object's tweens.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { pingPong }

    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // A new scale tween takes the place of the object's running one.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Stop(target);
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.localScale;
        tween.to = new Vector3((float)args["x"], (float)args["y"], tween.from.z);
        tween.duration = (float)args["time"];
    }

    public static void Stop(GameObject target)
    {
        while (target.GetComponent<iTween>()) Destroy(target.GetComponent<iTween>());
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float phase = elapsed / duration % 2;
        float t = phase <= 1 ? phase : 2 - phase;
        transform.localScale = new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), from.z);
    }
}
