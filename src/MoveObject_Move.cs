/*
 * Fades the start-colour alpha of two particle systems in or out over 0.1 s. Start saves the
 * inspector colours and sets both alphas to zero. ParticlesShow and ParticlesHide tween the alpha
 * of the saved colours with DOTween. Update copies those colours into the systems while fade is
 * set.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class MoveObject_Move : MonoBehaviour {

	[Header("Particle Stuff")]
	public ParticleSystem fatherParticle;
	public ParticleSystem childParticle;

	[Space]
	public float startAlphaFather = 2f/255f;
	public float startAlphaChildren = 1f;

	private Color colorFather, colorChildren;
	private bool fade;

	void Start () {
		// Saved before the alpha is zeroed, so the original RGB is kept for the tweens.
		colorFather = fatherParticle.startColor;
		colorChildren = childParticle.startColor;

		fatherParticle.startColor = new Color(fatherParticle.startColor.r,
		                                      fatherParticle.startColor.g,
		                                      fatherParticle.startColor.b,
		                                      0f);
		childParticle.startColor = new Color(childParticle.startColor.r,
		                                     childParticle.startColor.g,
		                                     childParticle.startColor.b,
		                                     0f);
	}

	void Update () {
		// The tweens only change the stored Color fields, so startColor must be reassigned each
		// frame to take effect.
		if (fade)
		{
			fatherParticle.startColor = colorFather;
			childParticle.startColor = colorChildren;
		}
	}

	public void ParticlesShow()
	{
		fade = true;
		
		DG.Tweening.DOTween.To(x => colorFather.a = x,
		                       0.0f,
		                       startAlphaFather,
		                       0.1f).OnComplete(
			delegate
			{
				// Both tweens take 0.1 s. Whichever finishes first clears fade, and Update stops
				// copying the colours.
				fade = false;
			});

		DG.Tweening.DOTween.To(x => colorChildren.a = x,
		                       0.0f,
		                       startAlphaChildren,
		                       0.1f).OnComplete(
			delegate
			{
				fade = false;
			});
	}
	
	public void ParticlesHide()
	{
		fade = true;

		// The fade starts from the configured alpha, not the current one.
		DG.Tweening.DOTween.To(x => colorFather.a = x,
		                       startAlphaFather,
		                       0,
		                       0.1f).OnComplete(
			delegate
			{
				fade = false;
			});

		DG.Tweening.DOTween.To(x => colorChildren.a = x,
		                       startAlphaChildren,
		                       0,
		                       0.1f).OnComplete(
			delegate
			{
				fade = false;
			});
	}
}
