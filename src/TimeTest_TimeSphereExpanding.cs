/*
 * Grows the expander to a fixed scale over one second, sends SlowDown to every object tagged
 * InteractObject_Time that enters its trigger, and destroys itself after destroyAfter seconds.
 */
using UnityEngine;
using DG.Tweening;

public class TimeTest_TimeSphereExpanding : MonoBehaviour
{
    public Transform expander;
    [HideInInspector]    public GameObject epandGranade;
    public float destroyAfter = 5f;

    // Start is called before the first frame update
    void Start()
    {
        expander.DOScale(7.04623f, 1f);
        Invoke("DeastroyAfterTime", destroyAfter);
    }
    
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "InteractObject_Time")
        {
            col.gameObject.SendMessage("SlowDown");
        }
    }

    void DeastroyAfterTime()
    {
        Destroy(gameObject);
    }
}
