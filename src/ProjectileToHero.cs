/*
 * Flies a projectile to a target, then plays its particles, hides the mesh and destroys itself 0.2
 * s later so the burst can show.
 */
using UnityEngine;
using DG.Tweening;

public class ProjectileToHero : MonoBehaviour
{
    public ParticleSystem Parts;
    void Start()
    {
        
    }

    public void FlyAndDamage(Transform Target)
    {
        transform.DOLocalMove(Target.position, Random.Range(0.55f, .7f)).OnComplete(Finish).SetEase(Ease.InCubic);
        transform.eulerAngles = new Vector3(-90, 0, 0);
    }

    public void Finish()
    {
        Parts.Play();
        GetComponent<MeshRenderer>().enabled = false;
        Destroy(gameObject, 0.2f);
    }
}
