using UnityEngine;

/// <summary>
/// Locks the shop's offer: while Locked, a new round keeps the same offer.
/// </summary>
public class LockChessBtn : MonoBehaviour
{
    float StartScale;
    public bool Locked;

    void Start()
    {
        StartScale = transform.localScale.x;
    }

    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 0.85f, StartScale * 0.85f, 1);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 1f, StartScale * 1f, 1);

        Locked = !Locked;
    }
}
