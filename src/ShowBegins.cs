/*
 * Animates the centered round and fight banners: the text fades in at scale 1, then fades out
 * while shrinking, and a timed tween hands control to the GUI or to the fight phase.
 */
using TMPro;
using UnityEngine;
using DG.Tweening;

public class ShowBegins : MonoBehaviour
{
    public TextMeshProUGUI ThisText;
    public ChessRounds Rounds;

    void Start()
    {
        ThisText.color = new Color(1, 1, 1, 1);

        SwitchSize();
    }

    public void BeginningOfRound()
    {
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        ThisText.text = "Round " + Rounds.CurrentRound;
        transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        ThisText.DOColor(new Color(1, 1, 1, 1), 0.2f).OnComplete(FadeBack);
    }

    public void FadeBack()
    {
        ThisText.DOColor(new Color(1, 1, 1, 0), 1f).OnComplete(SwitchSize);
        transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.75f).SetEase(Ease.InQuad);
        // Tweening Y to its current value moves nothing; it acts as a 0.75 s timer whose
        // completion shows the controls.
        transform.DOMoveY(transform.position.y, 0.75f).OnComplete(ShowControls);
    }
    public void FadeBackAndFight()
    {
        // SwitchSize at the end of the fade resets the scale to 2, ready for the next banner.
        ThisText.DOColor(new Color(1, 1, 1, 0), 1f).OnComplete(SwitchSize);
        transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.8f).SetEase(Ease.InQuad);
        transform.DOMoveY(transform.position.y, 0.8f).OnComplete(StartFight);
    }

    public void ShowControls()
    {
        Rounds.GetComponent<ChessGUI>().ShowAll();
    }
    public void StartFight()
    {
        Rounds.FightPhazeStart();
    }

    public void SwitchSize()
    {
        transform.localScale = new Vector3(2, 2, 2);
    }

    public void BeginningOfFight()
    {
        ThisText.text = "Fight!";
        transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        ThisText.DOColor(new Color(1, 1, 1, 1), 0.2f).OnComplete(FadeBackAndFight);
    }
}
