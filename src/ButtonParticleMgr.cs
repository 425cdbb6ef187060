using UnityEngine;

public class ButtonParticleMgr : MonoBehaviour
{
    /// <summary>
    /// Filled in the Inspector; Unity supplies an empty array, not null, when nothing is set.
    /// </summary>
    public GUIQuadObj[] particles;

    private Transform tfmButton;

    private bool bIsActive;

    private int iParticleIndex;
    private int iNumParticles;
    private int iCount;

    void Start()
    {
    }

    public void ActivateParticle(Transform button)
    {
    }

    public void DeactivateParticle()
    {
    }
}
