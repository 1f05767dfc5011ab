/*
 * Blinks the renderer by toggling it after Delay seconds, then again every FlashTime seconds.
 */
using UnityEngine;

public class FlashingLights : MonoBehaviour
{
    public float FlashTime;
    public float Delay;

    private Renderer m_Renderer;

    // Use this for initialization
    void Start()
    {
        m_Renderer = GetComponent<Renderer>();

        Invoke("FlashLight", Delay);
    }

    void FlashLight()
    {
        Invoke("FlashLight", FlashTime);
        m_Renderer.enabled = !m_Renderer.enabled;
    }
}
