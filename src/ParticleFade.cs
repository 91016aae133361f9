/*
 * Fades the particle system's start color alpha with a DOTween tween over 0.15 s. L fades from the
 * current alpha to 0; K fades from 0 back to the alpha read in Start.
 */
using DG.Tweening;
using UnityEngine;

public class ParticleFade : MonoBehaviour
{
	public ParticleSystem particle;

	private float alphaVal = 1f;

	private bool fade;

	private Color col;

	private float startAlpha;

	private void Start()
	{
		col = particle.startColor;
		startAlpha = col.a;
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.L))
		{
			ParticleColorFade(col.a, 0f);
		}
		if (Input.GetKeyUp(KeyCode.K))
		{
			ParticleColorFade(0f, startAlpha);
		}
		// The tween only writes into col, so the color is copied into the particle system each
		// frame until OnComplete clears fade.
		if (fade)
		{
			particle.startColor = col;
		}
	}

	public void ParticleColorFade(float fromAlpha, float toAlpha = 0f)
	{
		fade = true;
		// A fade still running is killed, so only the new one writes the alpha.
		DOTween.Kill(this);
		DOTween.To(delegate(float x)
		{
			col.a = x;
		}, fromAlpha, toAlpha, 0.15f).SetTarget(this).OnComplete(delegate
		{
			fade = false;
		});
	}
}
