/*
 * MovePillars tweens all four pillars to local Y 7.99 over one second and plays the move sound
 * once on each pillar audio source.
 */
using UnityEngine;
using DG.Tweening;

public class World01_MoveAllPillarUp : MonoBehaviour {
	public Transform pillar01;
	public Transform pillar02;
	public Transform pillar03;
	public Transform pillar04;
	
	public AudioSource[] pillarsAudioSource;
	public AudioClip pillarMoveSound;

	void Start () {
		
	}
	
	void Update () {
		
	}

	public void MovePillars()
    {
		pillar01.DOLocalMoveY(7.99f, 1.0f);
		pillar02.DOLocalMoveY(7.99f, 1.0f);
		pillar03.DOLocalMoveY(7.99f, 1.0f);
		pillar04.DOLocalMoveY(7.99f, 1.0f);

		for (int i = 0; i < pillarsAudioSource.Length; i++)
        {
			pillarsAudioSource[i].PlayOneShot(pillarMoveSound);
        }

	}
}
