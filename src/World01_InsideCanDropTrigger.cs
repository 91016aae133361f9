/*
 * Raises the light dropper through ShowHide_Trigger when the player enters this trigger and lowers
 * it when the player leaves. Both happen only while the dropper's canDrop is set.
 */
using UnityEngine;

public class World01_InsideCanDropTrigger : MonoBehaviour
{
    public World01_SocketMonster_DropLight lightDropper;
    
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (lightDropper.canDrop)
                lightDropper.ShowHide_Trigger();
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (lightDropper.canDrop)
                lightDropper.ShowHide_Trigger(showHide: "hide");
        }
    }

}
