/*
 * Plays a switch animation once when focused, then wakes a golem after a delay. OnFocus latches
 * lockedSwitch, disables the collider and starts StartupGolem. StartupGolem waits for the switch
 * clip plus one second, then activates the sequence, golem particles, camera quake and emission
 * glow.
 */
using UnityEngine;
using System.Collections;

public class CageSwitch : MonoBehaviour
{
    public vp_FPPlayerEventHandler _player;
    public Animation anim;
    public AnimationClip aniToPlay;
    public Collider col;
    public GameObject particle;
    public GameObject sequence;
    [Header("Golem")] 
    public GameObject golemParticle;
    public Animation golemAnim;
    public AnimationClip golemAniToPlay;
    [Header("Emission Settings")]
    public Renderer golemRenderer;
    bool lockedSwitch;
    public Color emissionColor = Color.white;
    public float emissionValue = 1f;
        
    void Start()
    {
    }

    void Update()
    {
    }

    public void OnFocus()
    {
        // lockedSwitch makes the trigger one-shot, so repeated focus never restarts the animation
        // or coroutine.
        if (!lockedSwitch)
        {
            lockedSwitch = true;

            anim.wrapMode = WrapMode.Default;
            anim.CrossFade(aniToPlay.name);
            // Disabling the collider stops further focus hits on the switch.
            col.enabled = false;
            particle.SetActive(true);

            StartCoroutine(StartupGolem());

        }
    }

    IEnumerator StartupGolem()
    {
        // The wait is the switch clip length plus one second, e.g. a 2 s clip gives 3 s.
        yield return new WaitForSeconds(aniToPlay.length + 1f);

        sequence.SetActive(true);
        
        // The golem clip length is passed as the third component, so the quake is tied to that
        // clip.
        _player.CameraEarthQuake.TryStart(new Vector3(0.045f, 0.055f, golemAniToPlay.length));

        golemParticle.SetActive(true);
        
        golemRenderer.materials[0].EnableKeyword("_EMISSION");
        // The colour is scaled by emissionValue, e.g. white with emissionValue 2 gives (2,2,2,2).
        golemRenderer.materials[0].SetColor("_EmissionColor", emissionColor * emissionValue);
    }
        
}
