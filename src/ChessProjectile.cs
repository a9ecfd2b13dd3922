/*
 * Moves a projectile to a target piece with a tween. On arrival it deals the stored damage,
 * optionally spawns a red critical-hit number, plays an impact particle effect and removes itself.
 * FlyAndDamage stores the target, damage and crit flag that Finish uses when the tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class ChessProjectile : MonoBehaviour
{
    public int Damage;
    private ChessLogic Trgt;
    private int DMG;
    public  ParticleSystem Parts;
    private bool Proc;
    public GameObject CritNum;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void FlyAndDamage(int Damage, ChessLogic Target, bool ProcCrit)
    {

        transform.DOLocalMove(Target.transform.position, Random.Range(0.3f, 0.4f)).OnComplete(Finish).SetEase(Ease.InCubic);

        transform.eulerAngles = new Vector3(-90,0,0);
        Trgt = Target;
        DMG = Damage;
        Proc = ProcCrit;
        
    }

    public void Finish()
    {
        // The target may have been destroyed during the flight. Unity's null comparison is true
        // for destroyed objects, so damage is skipped in that case.
        if(Trgt != null)
        {
            Trgt.GetDamage(DMG);
        }

        if(Proc)
        {
            GameObject CritText = Instantiate(CritNum);
            CritText.transform.position = transform.position;
            CritText.GetComponent<ShowSomeDamage>().ActivateCrit(DMG.ToString(), new Color(1,0,0), transform.position);
        }

        Parts.Play();

        GetComponent<MeshRenderer>().enabled = false;
        // The mesh is hidden at once, but the object is destroyed only 0.3 seconds later, which
        // leaves time for the particles to play.
        Destroy(gameObject, 0.3f);
    }
}
