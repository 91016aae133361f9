/*
 * Full-screen image effect that runs the camera image through a material built from curShader,
 * using brightness, saturation and contrast values. Update copies these values from static fields
 * each frame, so other scripts change the static fields, not the instance ones. Without a shader
 * the image is copied unchanged.
 */
using UnityEngine;


[ExecuteInEditMode]
public class GammaCorrection : MonoBehaviour
{
    public Shader curShader;

    [HeaderAttribute("Brightness Values")]
    public float brightnessAmount = 1;
    public float saturationAmount = 1;
    public float contrastAmount = 1;


    Material curMaterial;
    /// <summary>
    /// Created on first use. HideAndDontSave keeps it out of the hierarchy and out of saving.
    /// OnDisable destroys it, so it is rebuilt on the next access.
    /// </summary>
    Material material
    {
        get
        {
            if (curMaterial == null)
            {
                curMaterial = new Material(curShader);
                curMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return curMaterial;
        }
    }

    void Start()
    {
        //Disabilitar se nao for suportado
        if (!SystemInfo.supportsImageEffects)
        {
            // Turns the component off when the platform can't run image effects.
            enabled = false;
            return;
        }
    }

    void OnEnable()
    {
        //Disabilitar se nao for suportado
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
    }

    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if (curShader != null)
        {
            material.SetFloat("_BrightnessAmount", brightnessAmount);
            material.SetFloat("_SaturationAmount", saturationAmount);
            material.SetFloat("_ContrastAmount", contrastAmount);

            Graphics.Blit(sourceTexture, destTexture, material);
        }
        else
        {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }

    void Update()
    {
        //Aqui, para facilitar, quando formos usar os variaveis dentro dos scripts
        //, mantendo o original no Editor

        brightnessAmount = global_brightnessAmount;
        saturationAmount = global_saturationAmount;
        contrastAmount = global_contrastAmount;
    }

    void OnDisable()
    {
        if (curMaterial)
        {
            DestroyImmediate(curMaterial);
        }
    }

    //VARIAVEIS PARA CODIGOS EXTERNOS
    public static float global_brightnessAmount = 1f;
    public static float global_saturationAmount = 1f;
    public static float global_contrastAmount = 1f;
}
