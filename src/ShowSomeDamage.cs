using UnityEngine;
using TMPro;
using DG.Tweening;

/// <summary>
/// Floating text for misses, blocks and crits: shown where it is told, it rises and fades, then
/// destroys itself.
/// </summary>
public class ShowSomeDamage : MonoBehaviour
{
    public TextMeshProUGUI Text;

    public void ActivateCrit(string _Text, Color _Color, Vector3 _Position)
    {
        transform.position = _Position;
        Text.text = _Text;
        Text.color = _Color;

        transform.DOMoveY(_Position.y + 0.5f, 0.8f);
        Text.DOColor(new Color(_Color.r, _Color.g, _Color.b, 0), 0.8f).SetEase(Ease.InQuad);
        Destroy(gameObject, 0.8f);
    }
}
