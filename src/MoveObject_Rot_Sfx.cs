/*
 * Fades a rotation sound in while this object is the player's held rigidbody, is being rotated,
 * and does not have rotation frozen. Otherwise it fades the sound out. ForceStop fades the sound
 * out and then stops and disables the source.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(AudioSource))]
public class MoveObject_Rot_Sfx : MonoBehaviour {

	public float rotVolume = 1f;
	
	private AudioSource _source;
	private FPH_PlayerRay playerRay;
	private Rigidbody thisRigid;
	private RigidbodyConstraints fixCon;

	void Start () {
		_source = GetComponent<AudioSource>();
		playerRay = GameObject.FindObjectOfType<FPH_PlayerRay>();
		thisRigid = this.gameObject.GetComponent<Rigidbody>();
		// A body whose constraints equal exactly FreezeRotation counts as unable to rotate, and
		// its sound fades out.
		fixCon = RigidbodyConstraints.FreezeRotation;
	}

	void Update () {
		if (this.gameObject.tag == "InteractObject_Move")
		{
			// Comparing goRigid with this body means only the held object plays its sound.
			if (GameManager.rotating && playerRay.goRigid == thisRigid)
			{
				if (thisRigid.constraints != fixCon)
				{
					_source.DOFade(rotVolume, 0.3f);
				}
				else
				{
					_source.DOFade(0, 0.3f);
				}
			}
			else if (_source.volume != 0)
			{
				_source.DOFade(0, 0.3f);
			}
		}
	}

	public void ForceStop()
	{
		if (_source.volume > 0)
		{
			// The source is disabled only after the 0.3 s fade completes.
			_source.DOFade(0, 0.3f).OnComplete(delegate {
				DisableSource();
			});
		}
	}

	private void DisableSource()
	{
		_source.Stop();
		_source.enabled = false;
	}
}
