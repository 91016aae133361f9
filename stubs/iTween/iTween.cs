// Stand-in for iTween (the free tweening script), only ScaleTo as src calls it: the target's local
// scale moves to the given scale over the given time (iTween's default ease, easeOutExpo), then
// the tween component removes itself. A new ScaleTo on the same object replaces the running one.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 m_From, m_To;
    float m_Time, m_Elapsed;

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        foreach (var old in target.GetComponents<iTween>()) Destroy(old);
        var t = target.AddComponent<iTween>();
        t.m_From = target.transform.localScale;
        t.m_To = scale;
        t.m_Time = time;
    }

    void Update()
    {
        m_Elapsed += Time.deltaTime;
        float k = m_Time <= 0f ? 1f : Mathf.Clamp01(m_Elapsed / m_Time);
        float eased = k >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * k);
        transform.localScale = Vector3.LerpUnclamped(m_From, m_To, eased);
        if (k >= 1f) Destroy(this);
    }
}
