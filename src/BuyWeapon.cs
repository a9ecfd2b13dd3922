using UnityEngine;
using TMPro;

/// <summary>
/// A weapon's button in the menu shop: shows whether the weapon is equipped, owned or for sale,
/// and equips or buys it when pressed.
/// </summary>
public class BuyWeapon : MonoBehaviour
{
    float StartScale;
    public int Index;
    public int Cost;
    public MenuData MenuDat;
    public TextMeshProUGUI StateT;

    void Start()
    {
        StartScale = transform.localScale.x;
    }

    public void FormBtn()
    {
        if (PlayerPrefs.GetString("Equipped" + Index) == "true")
        {
            StateT.text = "Equipped";
        }
        else if (PlayerPrefs.GetString("IsReady" + Index) == "true")
        {
            StateT.text = "Equip";
        }
        else
        {
            StateT.text = Cost.ToString();
        }
    }

    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 0.95f, StartScale * 0.95f, 1);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale, StartScale, 1);

        if (PlayerPrefs.GetString("IsReady" + Index) == "true")
        {
            MenuDat.Equip(Index);
        }
        else
        {
            MenuDat.TryToBuy(Index, Cost);
        }
    }
}
