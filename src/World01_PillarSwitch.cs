/*
 * Each switch pulls an actuator, and a pillar lights only if it is used in its turn. The static
 * counter World01_PillarSwitch_Manager.activatedPillars records how many pillars are lit in order.
 * A switch whose neededActivatedPillar equals that counter lights its pillar and increases the
 * counter. A switch used out of turn alternates on each use: the first time it resets the counter
 * and sends its three other pillars down, and the next time it turns its own pillar off and raises
 * the others. The static canUseActuator flag lets only one actuator run at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class World01_PillarSwitch : MonoBehaviour
{
    public Animation aniActuator;
    public AudioSource actuatorAudioSource;
    public AudioClip actuatorAudioClip;
    public AnimationClip actuatorClip;
    public GameObject actuatorParticle;

    public int neededActivatedPillar;
    public Material material_On;
    public Material material_Off;


    public Renderer thisPillarRnd;
    public Transform thisPillarTrans;
    [HideInInspector] public bool isActive;
    [HideInInspector] public bool isOn;
    private bool colorSwitch;

    public World01_PillarSwitch[] otherPillars;
    public AudioSource thisPillarAudioSource;
    public AudioClip pillarMoveSound;

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void Interact()
    {
        // When another actuator is running, UseActuator exits at once and the interaction is
        // ignored.
        StartCoroutine("UseActuator");
    }

    IEnumerator UseActuator()
    {
        if (World01_PillarSwitch_Manager.canUseActuator == true)
        {
            World01_PillarSwitch_Manager.canUseActuator = false;
            // The InteractObject tag is taken away while the actuator runs and is restored at the
            // end.
            gameObject.tag = "Untagged";

            aniActuator.wrapMode = WrapMode.Default;
            aniActuator.CrossFade(actuatorClip.name);
            // The particles and sound start 0.8 seconds into the actuator animation. The pillar
            // logic then waits one full clip length.
            yield return new WaitForSeconds(0.8f);
            actuatorParticle.SetActive(true);
            //enable particle
            actuatorParticle.GetComponent<ParticleSystem>().Play();
            actuatorAudioSource.PlayOneShot(actuatorAudioClip);
            //wait for anim
            yield return new WaitForSeconds(actuatorClip.length);


            // A pillar that is already on ignores later pulls, but the actuator animation and
            // waits still play.
            if (isActive == false && isOn == false)
            {
                isActive = true;

                // Example: with the counter at 1, the switch that needs 1 lights and the counter
                // becomes 2. When four pillars are lit this way, the manager starts its cutscene.
                if (neededActivatedPillar == World01_PillarSwitch_Manager.activatedPillars)
                {
                    //color on
                    Material[] matColor = thisPillarRnd.materials;
                    matColor[0] = material_On;
                    thisPillarRnd.materials = matColor;
                    isOn = true;

                    World01_PillarSwitch_Manager.activatedPillars++;
                }
                
                else if (neededActivatedPillar != World01_PillarSwitch_Manager.activatedPillars)
                {
                    colorSwitch = !colorSwitch;
                    if (colorSwitch == true)
                    {
                        Debug.Log("Color to white");
                        World01_PillarSwitch_Manager.activatedPillars = 0;

                        //color on
                        Material[] matColor = thisPillarRnd.materials;
                        matColor[0] = material_On;
                        thisPillarRnd.materials = matColor;

                        //Colors Off for others
                        otherPillars[0].GoDown();
                        otherPillars[1].GoDown();
                        otherPillars[2].GoDown();

                        
                    }
                    else if(colorSwitch == false)
                    {
                        Debug.Log("Color to black");
                        //color off
                        Material[] matColor = thisPillarRnd.materials;
                        matColor[0] = material_Off;
                        thisPillarRnd.materials = matColor;

                        //Others back up
                        otherPillars[0].GoUp();
                        otherPillars[1].GoUp();
                        otherPillars[2].GoUp();

                        
                    }
                }
            }
            
            //wait for anim
            yield return new WaitForSeconds(actuatorClip.length);
            // The lock is released only after a second clip-length wait, so a full use takes 0.8
            // seconds plus two clip lengths.
            World01_PillarSwitch_Manager.canUseActuator = true;

            gameObject.tag = "InteractObject";

            actuatorParticle.GetComponent<ParticleSystem>().Stop();
            actuatorParticle.SetActive(false);

            isActive = false;
        }
    }

    /// <summary>
    /// GoDown shows the off material, moves the pillar to local Y -1.3 over one second, and clears
    /// both state flags.
    /// </summary>
    public void GoDown()
    {
        //color off
        Material[] matColor = thisPillarRnd.materials;
        matColor[0] = material_Off;
        thisPillarRnd.materials = matColor;

        thisPillarTrans.DOLocalMoveY(-1.3f, 1.0f);
        thisPillarAudioSource.PlayOneShot(pillarMoveSound);
        isOn = false;
        isActive = false;
    }

    /// <summary>
    /// GoUp only moves the pillar back to 7.99. It leaves the material and flags as they are.
    /// </summary>
    public void GoUp()
    {
        thisPillarTrans.DOLocalMoveY(7.99f, 1.0f);
        thisPillarAudioSource.PlayOneShot(pillarMoveSound);
    }
}
