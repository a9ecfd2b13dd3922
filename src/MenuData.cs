/*
 * Runs the main menu: on start it restores the Sweets balance and the equipped weapon from
 * PlayerPrefs, and it lets the player buy and equip weapons and slide between the main and shop
 * views. Ownership and equipping are stored per slot index as the strings "true"/"false" under
 * "IsReady"+i and "Equipped"+i. Equip is the shared path: it shows the chosen weapon model, then
 * refreshes the balance text and every shop button through FormShopScreen. ShopSwitch flips
 * OpenedShop and calls GoToShop or GoToMain, which tween the same set of wrappers between two
 * layouts.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MenuData : MonoBehaviour
{
    public int Sweets;
    public TextMeshProUGUI SweetsT;

    public RectTransform SkeletonWrapper;
    public RectTransform HeroWrapper;
    public RectTransform LogoWrapper;
    public RectTransform DiscordWrapper;
    public RectTransform ShopWrapper;
    public Transform HeroModel;

    /// <summary>
    /// Tracks which view ShopSwitch should leave; it starts false, so the first switch opens the
    /// shop.
    /// </summary>
    bool OpenedShop;

    public GameObject[] Weapons;
    public BuyWeapon[] BuyWeaponArray;

    public Sprite BackSpr;
    public Sprite ShopSpr;
    public Image ShopBtn;

    void Start()
    {
        // GetInt returns 0 for a missing key, so this branch runs only on the first launch and
        // marks slot 0 as equipped.
        if (PlayerPrefs.GetInt("FirstLaunch") == 0)
        {
            PlayerPrefs.SetInt("FirstLaunch", 1);
            Sweets = 0;
            PlayerPrefs.SetInt("Sweets", 0);
            PlayerPrefs.SetString("Equipped" + 0, "true");
        }

        Sweets = PlayerPrefs.GetInt("Sweets");
        // Slot 0 is marked owned on every start, so the default weapon is always available.
        PlayerPrefs.SetString("IsReady" + 0, "true");

        bool Found = false;
        // Only slots 0 to 5 are checked; the first flagged slot wins, and Equip then clears all
        // other flags.
        for (int i = 0; i < 6; i++)
            if(PlayerPrefs.GetString("Equipped" + i) == "true")
            {
                Equip(i);
                Found = true;
                break;
            }

        if (!Found)
            Equip(0);

    }
    public void ChangeSweets(int _sweets)
    {
        // A negative _sweets lowers the balance with no floor; the new total is saved at once.
        Sweets += _sweets;
        PlayerPrefs.SetInt("Sweets", Sweets);
        SweetsT.text = Sweets.ToString();
    }

    public void ShopSwitch()
    {
        if (OpenedShop)
        {
            OpenedShop = !OpenedShop;
            GoToMain();

        }
        else
        {
            OpenedShop = !OpenedShop;
            GoToShop();
        }
    }

    public void Equip(int _Index)
    {
        // Clears every slot flag and hides every model before enabling _Index, so Weapons needs at
        // least as many entries as BuyWeaponArray and _Index must be valid in Weapons.
        for (int i = 0; i < BuyWeaponArray.Length; i++)
        {
            PlayerPrefs.SetString("Equipped" + i, "false");
            Weapons[i].SetActive(false);
        }
            
        PlayerPrefs.SetString("Equipped" + _Index, "true");
        Weapons[_Index].SetActive(true);

        FormShopScreen();
    }

    public void TryToBuy(int _Index, int _Cost)
    {
        // When the balance is short nothing happens; otherwise, for example, 50 sweets and cost 30
        // leave 20, which is saved before the slot is marked owned and equipped.
        if(Sweets >= _Cost)
        {
            Sweets -= _Cost;
            PlayerPrefs.SetInt("Sweets", Sweets);
            PlayerPrefs.SetString("IsReady" + _Index, "true");
            Equip(_Index);
        }
    }

    public void FormShopScreen()
    {
        SweetsT.text = Sweets.ToString();

        for (int i = 0; i < BuyWeaponArray.Length; i++)
            BuyWeaponArray[i].FormBtn();

    }

    public void GoToShop()
    {
        ShopBtn.sprite = BackSpr;

        // Killing running tweens first keeps a half-finished opposite transition from fighting
        // these new ones when the button is pressed mid-animation.
        HeroWrapper.DOKill();
        LogoWrapper.DOKill();
        DiscordWrapper.DOKill();
        SkeletonWrapper.DOKill();
        HeroModel.DOKill();
        ShopWrapper.DOKill();

        ShopWrapper.DOAnchorPosX(0, 0.6f);
        // Anchoring the hero to the bottom-right corner with x offset -400 places it on the right
        // side beside the shop.
        HeroWrapper.DOAnchorMin(new Vector2(1, 0), 0.6f);
        HeroWrapper.DOAnchorMax(new Vector2(1, 0), 0.6f);
        HeroWrapper.DOAnchorPosX(-400, 0.6f);
        HeroModel.DOLocalMoveX(160, 0.6f);
        HeroModel.DOLocalRotate(new Vector3(0, 210, 0), 0.6f);
        // Targets are read from SkeletonWrapper's position before its own tween starts, so Logo
        // and Discord end 600 units right of where it was at the call.
        LogoWrapper.DOLocalMoveX(SkeletonWrapper.localPosition.x + 600, 0.6f);
        DiscordWrapper.DOLocalMoveX(SkeletonWrapper.localPosition.x + 600, 0.6f);
        // Runs 0.5 s, finishing ahead of the 0.6 s tweens.
        SkeletonWrapper.DOAnchorPosX(600, 0.5f);
    }
    public void GoToMain()
    {
        ShopBtn.sprite = ShopSpr;

        HeroWrapper.DOKill();
        LogoWrapper.DOKill();
        DiscordWrapper.DOKill();
        SkeletonWrapper.DOKill();
        HeroModel.DOKill();
        ShopWrapper.DOKill();

        // Mirror of GoToShop: the shop slides off to -1000 and the wrappers and hero return to
        // their main-view positions and pose.
        ShopWrapper.DOAnchorPosX(-1000, 0.6f);
        HeroWrapper.DOAnchorMin(new Vector2(0, 0), 0.6f);
        HeroWrapper.DOAnchorMax(new Vector2(0, 0), 0.6f);
        HeroWrapper.DOAnchorPosX(0, 0.6f);
        HeroModel.DOLocalMoveX(243, 0.6f);
        HeroModel.DOLocalRotate(new Vector3(0, 145, 0), 0.6f);
        LogoWrapper.DOLocalMoveX(0, 0.6f);
        DiscordWrapper.DOLocalMoveX(0, 0.6f);
        SkeletonWrapper.DOAnchorPosX(0, 0.5f);
    }


    public void GoToFight()
    {
        // Loads the scene at build index 1.
        SceneManager.LoadScene(1);
    }
}
