/*
 * Schedules a camera fade-out startChangeLevelAfter seconds after Start. Update then quits the
 * application once the fade's alpha reaches 1.
 */
using UnityEngine;

[RequireComponent(typeof(FPH_FadeCamera))]
public class zz_EndDemo_Script : MonoBehaviour {
	public float startChangeLevelAfter;
    private bool calledChange;

    void Start()
    {
        calledChange = false;
        Invoke("ChangeLevelWithDelay", startChangeLevelAfter);

    }

    void Update()
    {
        // The alpha is checked only after the fade has been called, so the application cannot quit
        // before the fade has begun.
        if (calledChange)
        {
            if (gameObject.GetComponent<FPH_FadeCamera>().alpha >= 1)
            {
                Application.Quit();
            }
        }
    }



    public void ChangeLevelWithDelay()
    {
        gameObject.GetComponent<FPH_FadeCamera>().FadeOut();
        calledChange = true;
    }
}
