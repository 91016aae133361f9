/*
 * Runs a three-sigil round. DoStart fades platGoSource up to full volume over 0.5 seconds with
 * DOTween and shows all three Focus_Sigillo objects. FallClockHand fades that source back to
 * silence. For each sigil whose done is true, it drops the matching clock hand with its fall clip
 * and the shared fallHand sound. Every sigil is then restored, whether or not its hand fell.
 */
using UnityEngine;
using DG.Tweening;

public class W03P04_Salt02_Start : MonoBehaviour {

	public AudioSource platGoSource;
	[Space]
	public Focus_Sigillo sigillo01;
	public Focus_Sigillo sigillo02;
	public Focus_Sigillo sigillo03;
	[Header("Clock Hands Anim")]
	public Animation clockHand01;
	public AnimationClip clockHand01Fall;
	public Animation clockHand02;
	public AnimationClip clockHand02Fall;
	public Animation clockHand03;
	public AnimationClip clockHand03Fall;
	[Header("Clock Hands Source")]
	public AudioSource clockHand01Source;
	public AudioSource clockHand02Source;
	public AudioSource clockHand03Source;
	public AudioClip fallHand;
	
	void Start () {
		
	}
	
	
	void Update () {
		
	}

	void DoStart(){
		// DOFade tweens AudioSource.volume toward the target, here 1 over 0.5 seconds.
		platGoSource.DOFade(1f, 0.5f);

		sigillo01.Show();
		sigillo02.Show();
		sigillo03.Show();
	}

	void FallClockHand(){
		platGoSource.DOFade(0f, 0.5f);

		// done is read before Restore is called, so the hand falls for each sigil that was done
		// when this method started.
		if(sigillo01.done == true){
			// Default lets the fall clip's own wrap mode decide how it ends.
			clockHand01.wrapMode = WrapMode.Default;
			clockHand01.CrossFade(clockHand01Fall.name);
			clockHand01Source.PlayOneShot(fallHand);

			sigillo01.Restore();
		} else {
			sigillo01.Restore();
		}

		if(sigillo02.done == true){
			clockHand02.wrapMode = WrapMode.Default;
			clockHand02.CrossFade(clockHand02Fall.name);
			clockHand02Source.PlayOneShot(fallHand);

			sigillo02.Restore();
		} else {
			sigillo02.Restore();
		}

		if(sigillo03.done == true){
			clockHand03.wrapMode = WrapMode.Default;
			clockHand03.CrossFade(clockHand03Fall.name);
			clockHand03Source.PlayOneShot(fallHand);

			sigillo03.Restore();
		} else {
			sigillo03.Restore();
		}
	}
}
