using UnityEngine;

public class TimeTest_TimeSphereExpanding_Collider : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "InteractObject_Time")
        {
            // Same filter as the expanding sphere, so a child trigger collider can also start
            // slowdowns.
            col.gameObject.SendMessage("SlowDown");
        }
    }
}
