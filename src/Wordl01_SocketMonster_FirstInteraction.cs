/*
 * Runs a one-time activation sequence. Interact disables this object's collider, removes its
 * highlight and starts the sequence. First the actuator animation plays; after 0.8 seconds its
 * particles and sound start. After 0.1 seconds more, the carpet's first material is swapped for
 * the lit one. After waitBeforeStand seconds, the monster stands up and the bush is allowed to
 * give out the light dropper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wordl01_SocketMonster_FirstInteraction : MonoBehaviour
{
    public Renderer lightCarpetRnd;
    public Material material_On;
    public Wordl01_SocketMonster_AI socketMonsterAi;
    public float waitBeforeStand = 1f;
    public Animation aniActuator; public AnimationClip actuatorClip;
    public GameObject actuatorParticle;
    public AudioSource actuatorAudioSource; public AudioClip actuatorAudioClip;

    public World01_ObtainLightDropper lightDropperBush;

    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
    public void Interact()
    {
        // Disabling the collider makes this interaction happen only once.
        this.gameObject.GetComponent<Collider>().enabled = false;
        if (this.gameObject.GetComponent<InteractObjectHighlighter>() != null)
            this.gameObject.GetComponent<InteractObjectHighlighter>().DestroyHighlight();
        StartCoroutine("GoStandUp");
    }

    IEnumerator GoStandUp()
    {
        // PLAY 'ACTUATOR' ANIMATION AND PARTICLE EFFECT.
        aniActuator.wrapMode = WrapMode.Default;
        aniActuator.CrossFade(actuatorClip.name);
        yield return new WaitForSeconds(0.8f);  // WAIT FOR 'ACTUATOR' TO SLIDE IN AND START PARTICLE EFFECT.
        actuatorParticle.SetActive(true);
        actuatorParticle.GetComponent<ParticleSystem>().Play();
        actuatorAudioSource.PlayOneShot(actuatorAudioClip);

        yield return new WaitForSeconds(0.1f);  // WAIT FOR 'ACTUATOR' TO SLIDE IN.
        // Renderer.materials returns a copy of the array, so the edited array must be assigned
        // back for the lit material to show.
        Material[] mats = lightCarpetRnd.materials;
        mats[0] = material_On;
        lightCarpetRnd.materials = mats;
        yield return new WaitForSeconds(waitBeforeStand);

        socketMonsterAi.MonsterStandUp();
        lightDropperBush.SetCanGetDropper();
    }
}
