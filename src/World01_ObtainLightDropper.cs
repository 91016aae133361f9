/*
 * Bush that hands the player the light dropper. SetCanGetDropper shows the branch with its second
 * material lit and arms the bush. Update copies canGetDropper into the object's tag every frame,
 * so the bush is tagged for interaction only while armed. Interact shows the tips the first time,
 * disarms the bush, activates the dropper, hides the branch and raises the dropper.
 */
using UnityEngine;

public class World01_ObtainLightDropper : MonoBehaviour
{
    public GameObject branchObj;
    public Material material_On;
    public World01_SocketMonster_DropLight lightDropper;
    public GameObject lightDropperObj;
    public TipsShowScript tipsShowObj;
    [HideInInspector]
    public bool canGetDropper;
    bool tipsShown;

    private void Start()
    {
        canGetDropper = false;    
    }
    private void Update()
    {
        if (canGetDropper)
        {
            this.gameObject.tag = "InteractObject";
        }
        else
        {
            this.gameObject.tag = "Untagged";
        }
    }
    public void Interact()
    {
        if (!tipsShown)
        {
            tipsShown = true;
            tipsShowObj.ShowTips();
        }

        canGetDropper = false;
        lightDropperObj.SetActive(true);
        branchObj.SetActive(false);
        lightDropper.ShowHide();
    }
    public void SetCanGetDropper()
    {
        canGetDropper = true;
        branchObj.SetActive(true);
        Material[] mats = branchObj.GetComponent<Renderer>().materials;
        // The branch renderer needs at least two materials; slot 1 is the one swapped for the lit
        // material.
        mats[1] = material_On;
        branchObj.GetComponent<Renderer>().materials = mats;
    }
}
