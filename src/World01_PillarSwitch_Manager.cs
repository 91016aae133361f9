/*
 * Resets the shared pillar state when the scene starts. Each frame it checks whether four pillars
 * have been lit in order, and if so it takes control from the player and starts the finishing
 * cutscene.
 */
using UnityEngine;
using WellFired;

public class World01_PillarSwitch_Manager : MonoBehaviour
{
    public static bool canUseActuator = true;
    public GameObject cutsceneToPlayOnDone;
    public static int activatedPillars;
    private bool done;

    void Start()
    {
        // C# static fields keep their values after this object is destroyed, so Start resets them.
        canUseActuator = true;
        activatedPillars = 0;
    }

    void Update()
    {
        if(done == false && activatedPillars == 4)
        {
            // Setting done means the cutscene starts only once.
            done = true;
            GameManager.canBeControlled = false;
            cutsceneToPlayOnDone.SetActive(true);
        }
    }
}
