using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers the views share: finding their objects by name and building the guide's button window.
/// </summary>
public class ViewTool
{
    /// <summary>
    /// The root and every descendant, active or not, by name; of a repeated name the first met
    /// (root first, then each child before its children) is kept.
    /// </summary>
    public static Dictionary<string, GameObject> collectAllGameObjects(GameObject root)
    {
        Dictionary<string, GameObject> dic = new Dictionary<string, GameObject>();
        collect(root.transform, dic);
        return dic;
    }

    private static void collect(Transform tf, Dictionary<string, GameObject> dic)
    {
        if (!dic.ContainsKey(tf.name))
        {
            dic[tf.name] = tf.gameObject;
        }
        foreach (Transform child in tf)
        {
            collect(child, dic);
        }
    }

    /// <summary>
    /// A guide window under parent whose child "Guide" holds a copy of target at the target's
    /// local position (+ offset) and the hand pointing at it. GuideManager destroys it on close.
    /// </summary>
    public static GameObject CreateButtonWindow(Transform parent, GameObject target, Vector3 offset)
    {
        GameObject window = new GameObject("ButtonGuideWindow");
        window.transform.parent = parent;
        window.transform.localPosition = Vector3.zero;
        window.transform.localScale = Vector3.one;

        GameObject guide = new GameObject("Guide");
        guide.transform.parent = window.transform;
        guide.transform.localPosition = Vector3.zero;
        guide.transform.localScale = Vector3.one;

        GameObject button = Object.Instantiate(target) as GameObject;
        button.transform.parent = guide.transform;
        button.transform.localPosition = target.transform.localPosition + offset;
        button.transform.localScale = target.transform.localScale;

        // The hand sits 30 right of and 30 below the button, as on the level map's guide.
        GameObject hand = Object.Instantiate(Resources.Load<GameObject>("UI/xiaoshou")) as GameObject;
        hand.transform.parent = guide.transform;
        hand.transform.localPosition = button.transform.localPosition + new Vector3(30, -30, 0);
        hand.transform.localScale = Vector3.one;
        return window;
    }
}
