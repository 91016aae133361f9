/*
 * Drives the rim light on one material of a renderer from the linked switch. During slowdown it
 * writes rimColor and rimStrenght into _RimColor and _RimStrenght, and on restore it sets them to
 * black and 0.
 */
using UnityEngine;

public class Time_RimLight : MonoBehaviour
{
    public Time_BaseSwitch thisSwitch;

    [Space]
    [Header("Rim Light")]
    public Renderer _renderer;
    /// <summary>
    /// Index into _renderer.materials; it must lie within that array.
    /// </summary>
    public int materialInt;
    public float rimStrenght = 4.3f;

    [Space]
    public Color rimColor;

    bool done;
	
    void OnEnable()
    {
        thisSwitch.OnActivation += ActivationPerformed;
    }

    void OnDisable()
    {
        thisSwitch.OnActivation -= ActivationPerformed;
    }

    void ActivationPerformed()
    {
        if (thisSwitch.done)
        {
            // Rim Light Origin
            _renderer.materials[materialInt].SetColor("_RimColor", rimColor);
            _renderer.materials[materialInt].SetFloat("_RimStrenght", rimStrenght);
        }
        else
        {
            _renderer.materials[materialInt].SetColor("_RimColor", Color.black);
            _renderer.materials[materialInt].SetFloat("_RimStrenght", 0f);
        }
    }
}
