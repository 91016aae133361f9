/*
 * When the sequencer fires this event during play, it writes emission, specular and rim settings
 * into one material slot of a renderer. nonUnityShader picks the property names. The custom-shader
 * path sets color and strength separately. The Standard-shader path enables shader keywords and
 * multiplies color by strength. Editor scrubbing does nothing.
 */
using UnityEngine;
[WellFired.USequencerFriendlyName("Material Settings")]
[WellFired.USequencerEvent("-Custom/Material Settings")]
[WellFired.USequencerEventHideDuration]
public class USMaterialSettings : WellFired.USEventBase
{
	///<summary>
	///Base GameObject Var
	///<summary>
	[Header("General Settings")]
	public Renderer objectRenderer;
	/// <summary>
	/// Index into the renderer's materials array; it must fall inside that array.
	/// </summary>
	public int materialInt;

	///<summary>
	///Emission Var
	///<summary>
	[Header("Emission Settings")]
	public bool setEmission = true;
    public bool setEmissionTexture;
	public Color emissionColor = Color.white;
	public float emissionValue = 1f;
	public Texture emissionText;

	///<summary>
	///Specular Var
	///<summary>
	[Header("Specular Settings")]
	public bool setSpecular;
	public Texture specText;
	
	///<summary>
	///Rim Light Var
	///<summary>
	[Header("RimLight Settings")]
	public bool enableRim;
	public Color rimColor;
	/// <summary>
	/// Read only by the custom-shader path; the Standard path ignores the rim settings.
	/// </summary>
	public float rimStrenght;

	///<summary>
	///Non Unity Shader
	///<summary>
	[Space]
	public bool nonUnityShader;

	///<summary>
	///Start Event
	///<summary>
	public override void FireEvent()
    {
        if(!Application.isPlaying)
            return;

		SetEmission();
    }

	///<summary>
	///Process Event
	///<summary>
	public override void ProcessEvent(float deltaTime)
	{

	}

	void SetEmission()
	{
		if(nonUnityShader)
		{
			if(setEmission)
			{
				// The custom shader takes color and strength as separate properties, so no keyword
				// is enabled here.
				objectRenderer.materials[materialInt].SetColor("_EmissionColor", emissionColor);	
				objectRenderer.materials[materialInt].SetFloat("_EmissionStrenght", emissionValue);

				if(setEmissionTexture)
					objectRenderer.materials[materialInt].SetTexture("_Emission", emissionText);
			}

			if(setSpecular)
				objectRenderer.materials[materialInt].SetTexture("_Specular", specText);

			if(enableRim)
			{
				objectRenderer.materials[materialInt].SetColor("_RimColor", rimColor);
				objectRenderer.materials[materialInt].SetFloat("_RimStrenght", rimStrenght);
			}
		}
		
		else
		{
			if(setEmission)
			{
				// The Standard shader only uses the emission color once this keyword is on.
				objectRenderer.materials[materialInt].EnableKeyword("_EMISSION");
				// Strength is folded into the color, and all four channels are scaled. For
				// example, white with emissionValue 2 gives (2, 2, 2, 2), an HDR color brighter
				// than white.
				objectRenderer.materials[materialInt].SetColor("_EmissionColor", emissionColor * emissionValue);
				
				if(setEmissionTexture)
				{
					// The emission texture needs its own keyword besides _EMISSION before the
					// Standard shader samples it.
					objectRenderer.materials[materialInt].EnableKeyword("_EMISSIONMAP");
					objectRenderer.materials[materialInt].SetTexture("_EmissionMap", emissionText);
				}
			}

			if(setSpecular)
			{
				// Without this keyword the Standard shader ignores the assigned specular map.
				objectRenderer.materials[materialInt].EnableKeyword("_SPECGLOSSMAP");
				objectRenderer.materials[materialInt].SetTexture("_SpecGlossMap", specText);
			}
		}
	}
}
