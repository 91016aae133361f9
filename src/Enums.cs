/*
 * Option sets for shadow casting, depth-of-field quality, global illumination mode, per-light
 * mode, ambient light source and light probe mode; the file holds declarations only.
 */
using UnityEngine;

//QUALITY

public enum LightsShadow
{
	OnlyDirectionalSoft,
	OnlyDirectionalHard,
	AllLightsSoft,
	AllLightsHard,
	Off
}

public enum DOFQuality
{
	Low,
	Medium,
	High
}


//LIGHTING
public enum LightingMode
{
	BakedProgressive,
	BakedEnlighten,
	RealtimeGI
}

public enum LightSettings
{
	Default,
	Realtime,
	Mixed,
	Baked
}

public enum AmbientLight
{
	Skybox,
	Color,
	Gradient
}

public enum LightProbeMode
{
	Blend,
	Proxy
}
