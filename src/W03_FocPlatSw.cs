/*
 * While the switch is focused, loops the switch animation and moves the platform toward posToReach
 * with a DOTween move. Losing focus stops both and rescales the move time to the distance left, so
 * the platform keeps the same speed on the next focus.
 */
using UnityEngine;
using DG.Tweening;

public class W03_FocPlatSw : MonoBehaviour
{
    [Header("Platform Stuff")]
    public Transform platform_Trans;

    [Header("Switch Stuff")]
    public Animation switch_Ani;
    public AnimationClip switch_Loop;

    [Header("Movement Stuff")]
    public Vector3 posToReach;
    public float moveIn;
    float initDist;
    float currDist;
    float reachTime;

    void Start()
    {
        initDist = Vector3.Distance(platform_Trans.position, posToReach);
        reachTime = moveIn;
    }

    void Update()
    {
      
    }
    public void Interact_Focus()
    {
        switch_Ani.wrapMode = WrapMode.Loop;
        switch_Ani.CrossFade(switch_Loop.name);
        platform_Trans.DOMove(posToReach, reachTime);
    }
    public void Interact_StopFocus()
    {
        switch_Ani.Stop();
        platform_Trans.DOKill();
        // Skipped when the platform starts at posToReach, which avoids a division by zero.
        if (initDist > 0)
        {
            currDist = Vector3.Distance(platform_Trans.position, posToReach);
            // Example: moveIn 4, initDist 10 and currDist 5 give reachTime 2.
            reachTime = currDist * (moveIn / initDist);
        }
    }
    
}
