/*
 * Hands out particles from a fixed pool in round-robin order, so each button press restarts the
 * oldest particle on that button.
 */
using UnityEngine;

public class ButtonParticleMgr : MonoBehaviour
{
    public GUIQuadObj[] particles;

    private Transform tfmButton;

    private bool bIsActive;

    private int iParticleIndex;
    private int iNumParticles;
    private int iCount;

    void Start()
    {
        iNumParticles = particles.Length;
        iParticleIndex = 0;
    }

    public void ActivateParticle(Transform button)
    {
        tfmButton = button;
        ButtonParticle particle = particles[iParticleIndex].GetComponent<ButtonParticle>();
        particle.SetTarget(button);
        particle.StartAnimation();
        // Wraps the index, e.g. with three particles: 0, 1, 2, 0. This relies on Start having
        // already set iNumParticles.
        iParticleIndex = (iParticleIndex + 1) % iNumParticles;
        iCount++;
        bIsActive = true;
    }

    public void DeactivateParticle()
    {
        foreach (GUIQuadObj particle in particles)
            particle.GetComponent<ButtonParticle>().StopAnimation();
        bIsActive = false;
    }
}
