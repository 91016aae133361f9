/*
 * Writes emission, specular and rim settings into one material slot of a renderer, which is either
 * this object's or otherRnd. SetEmission runs on every enable and runs again in Start when
 * playOnStart is set. It caches the renderer on its first call. One branch uses custom shader
 * property names when nonUnityShader is on. The other uses the Standard shader's properties plus
 * the keywords that shader needs.
 */
using UnityEngine;


public class EnableEmissionOnStart : MonoBehaviour
{
    [Header("General Settings")]
    public bool nonUnityShader;
    public bool playOnStart = false;
    public int materialInt;
    public bool setEmissionTexture;
    public Texture emissionText;

    [Header("Specular Settings")]
    public bool setSpecular;
    public Texture specText;

    [Header("RimLight Settings")]
    public bool enableRim;
    public Color rimColor;
    public float rimStrenght;

    [Header("Other Renderer")]
    public bool affectOtherObject;
    public Renderer otherRnd;

    /// <summary>
    /// Cached on first use, so changing affectOtherObject afterwards has no effect.
    /// </summary>
    Renderer thisRnd;

    [Header("Emission Settings")]
    public bool setEmission = true;
    public Color emissionColor = Color.white;
    public float emissionValue = 1;

    void Start()
    {
        if (playOnStart)
        {
            SetEmission();
        }
    }


    void OnEnable()
    {
        SetEmission();
    }


    void SetEmission()
    {
        if (nonUnityShader)
        {
            if (thisRnd == null)
            {
                if (!affectOtherObject)
                {
                    thisRnd = gameObject.GetComponent<Renderer>();
                }
                else
                {
                    thisRnd = otherRnd;
                }
            }

            if (setEmission)
            {
                // Renderer.materials returns this renderer's own material instances, so these
                // edits leave the shared asset alone. Strength goes into a separate property here.
                thisRnd.materials[materialInt].SetColor("_EmissionColor", emissionColor);
                thisRnd.materials[materialInt].SetFloat("_EmissionStrenght", emissionValue);

                if (setEmissionTexture)
                {
                    thisRnd.materials[materialInt].SetTexture("_Emission", emissionText);
                }
            }

            if (setSpecular)
            {
                thisRnd.materials[materialInt].SetTexture("_Specular", specText);
            }

            if (enableRim)
            {
                // Rim light is set only in this branch.
                thisRnd.materials[materialInt].SetColor("_RimColor", rimColor);
                thisRnd.materials[materialInt].SetFloat("_RimStrenght", rimStrenght);
            }
        }


        //Se for para os Unity Shaders
        else
        {
            if (thisRnd == null)
            {
                if (!affectOtherObject)
                {
                    thisRnd = gameObject.GetComponent<Renderer>();
                }
                else
                {
                    thisRnd = otherRnd;
                }
            }

            if (setEmission)
            {
                // The Standard shader ignores emission and its maps unless these keywords are
                // enabled.
                thisRnd.materials[materialInt].EnableKeyword("_EMISSION");
                // Strength is folded into the color: white with emissionValue 2 gives (2, 2, 2,
                // 2), alpha included.
                thisRnd.materials[materialInt].SetColor("_EmissionColor", emissionColor * emissionValue);

                if (setEmissionTexture)
                {
                    thisRnd.materials[materialInt].EnableKeyword("_EMISSIONMAP");
                    thisRnd.materials[materialInt].SetTexture("_EmissionMap", emissionText);
                }
            }

            if (setSpecular)
            {
                thisRnd.materials[materialInt].EnableKeyword("_SPECGLOSSMAP");
                thisRnd.materials[materialInt].SetTexture("_SpecGlossMap", specText);
            }
        }
    }
}
