using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// A piece's floating health bar. It follows Target, fills to prograess, lets a hit drain behind
/// the fill, and removes itself once Target is gone.
/// </summary>
public class OpeningCrate : MonoBehaviour
{
    public Transform Target;
    public RectTransform canvas;
    public float prograess = 1;
    public int MaxHp;
    public Image Fill;
    public Image HitFill;
    public Vector3 Offset;

    void Update()
    {
        if (Target == null)
        {
            Destroy(gameObject);
            return;
        }

        transform.position = Target.position + Offset;
        Fill.fillAmount = prograess;
    }

    /// <summary>
    /// The hit part of the bar drains from the current fill to what is left after the damage.
    /// </summary>
    public void HpHit(int _Damage)
    {
        HitFill.DOKill();
        HitFill.fillAmount = prograess;
        HitFill.DOFillAmount(Mathf.Clamp01(prograess - (float)_Damage / MaxHp), 0.4f);
    }
}
