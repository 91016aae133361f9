/*
 * Each OnFocus call steps hitCount from 0 to 1, 2 and 3. Each step raises the eye's emission
 * strength to 0.4, 0.75 and then 1, and turns on one hit particle. The third step sets done and
 * calls bossAi.Boss_Death, and later calls do nothing.
 */
using UnityEngine;

public class W03P05_DeathInt : MonoBehaviour {

	public W03P05_BossAI bossAi;
	public Renderer eyeRnd;
	[Space]
	public GameObject hitParticle01;
	public GameObject hitParticle02;
	public GameObject hitParticle03;
	bool done;
	int hitCount;

	public void OnFocus(){
		if(done == false){
			if(hitCount == 0){
				hitCount = 1;
				SetEmission(0.4f);
				hitParticle01.SetActive(true);
			} else if (hitCount == 1){
				hitCount = 2;
				SetEmission(0.75f);
				hitParticle02.SetActive(true);
			} else if (hitCount == 2){
				hitCount = 3;
				SetEmission(1f);
				hitParticle03.SetActive(true);
				done = true;
				// This is the only call to Boss_Death in the code shown here.
				bossAi.Boss_Death();
			}
		}
	}

	void SetEmission(float emissionValue){
		eyeRnd.materials[0].SetColor("_EmissionColor", Color.white);
		eyeRnd.materials[0].SetFloat("_EmissionStrenght", emissionValue);
	}
}
