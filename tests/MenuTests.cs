/*
 * Checks the menu scene: saved sweets and weapons, the weapon shop, rewarded ads, daily resets,
 * mute, and the switch to the game scene. Each Host.Open reloads the menu against the same save
 * file that the Play constructor set. Values written with PlayerPrefs between opens therefore
 * stand for a later launch. Advertisement.NextResult decides how the next ad ends.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void FirstLaunchSavesZeroSweetsAndWeaponZeroAndALaterLaunchLoadsThem()
    {
        Host.Open();
        Assert.Equal("0", Shown("Sweets"));
        // Ownership and equipping are stored per weapon index as "true"/"false" strings under
        // IsReadyN and EquippedN.
        Assert.Equal("true", PlayerPrefs.GetString("Equipped0"));
        Assert.Equal("Weapon 0", Shown("Weapon"));

        PlayerPrefs.SetInt("Sweets", 25);
        PlayerPrefs.SetString("IsReady2", "true");
        PlayerPrefs.SetString("Equipped0", "false");
        PlayerPrefs.SetString("Equipped2", "true");
        Host.Open();
        Assert.Equal("25", Shown("Sweets"));
        Assert.Equal("Weapon 2", Shown("Weapon"));
        Host.Press("shop");
        Host.Wait(1);
        // Each shop entry shows Equip for a weapon that is owned but not equipped, Equipped for
        // the worn one, and a price for one not owned.
        Assert.Equal("Equip", Shown("Weapon 0 state"));
        Assert.Equal("Equipped", Shown("Weapon 2 state"));
        Assert.Equal("30", Shown("Weapon 3 state"));
    }

    [Fact]
    public void WeaponShopSlidesInBuysWithEnoughSweetsAndEquipsOwnedWeapons()
    {
        Host.Open();
        // The shop stays off screen until it slides in over one second.
        Assert.Null(Shown("Weapon 1 state"));
        Assert.True(Host.Press("shop"));
        Host.Wait(1);
        Assert.Equal("10", Shown("Weapon 1 state"));

        // With 0 sweets, the 10-sweet weapon is refused and nothing changes.
        Assert.True(Host.Press("weapon1"));
        Assert.Equal("0", Shown("Sweets"));
        Assert.Equal("10", Shown("Weapon 1 state"));
        Assert.Equal("Weapon 0", Shown("Weapon"));

        // Six ads pay 12 sweets. Buying weapon 1 for 10 leaves 2, which is saved, and equips the
        // weapon.
        for (int i = 0; i < 6; i++)
            Host.Press("ad");
        Assert.True(Host.Press("weapon1"));
        Assert.Equal("2", Shown("Sweets"));
        Assert.Equal(2, PlayerPrefs.GetInt("Sweets"));
        Assert.Equal("Equipped", Shown("Weapon 1 state"));
        Assert.Equal("Weapon 1", Shown("Weapon"));

        // Equipping a weapon already owned costs nothing.
        Assert.True(Host.Press("weapon0"));
        Assert.Equal("2", Shown("Sweets"));
        Assert.Equal("Weapon 0", Shown("Weapon"));
        Assert.Equal("Equip", Shown("Weapon 1 state"));

        // A second shop press slides the shop out again.
        Host.Press("shop");
        Host.Wait(1);
        Assert.Null(Shown("Weapon 1 state"));
    }

    [Fact]
    public void AWatchedAdPaysTwoSweetsAndACharge()
    {
        Host.Open();
        Assert.True(Host.Press("ad"));
        Assert.Equal("2", Shown("Sweets"));
        Assert.Equal(2, PlayerPrefs.GetInt("Sweets"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdCharges"));

        // A skipped ad pays neither sweets nor a charge.
        Advertisement.NextResult = ShowResult.Skipped;
        Host.Press("ad");
        Assert.Equal("2", Shown("Sweets"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdCharges"));
    }

    [Fact]
    public void AtStartAdChargesClearAfter23HoursAndSweetsLeftIsSetOnceADay()
    {
        // Times are saved in invariant-culture form, 24 hours and one hour back.
        string old = Convert.ToString(DateTime.Now.AddHours(-24), CultureInfo.InvariantCulture);
        string recent = Convert.ToString(DateTime.Now.AddHours(-1), CultureInfo.InvariantCulture);
        PlayerPrefs.SetInt("AdCharges", 3);
        PlayerPrefs.SetString("LastEnergyTime", recent);
        PlayerPrefs.SetString("LastLoginTime", recent);
        PlayerPrefs.SetInt("SweetsLeft", 4);
        Host.Open();
        // An hour-old time keeps 3 charges and SweetsLeft 4. A 24-hour-old time clears the
        // charges, resets SweetsLeft to 10 and rewrites the login time.
        Assert.Equal(3, PlayerPrefs.GetInt("AdCharges"));
        Assert.Equal(4, PlayerPrefs.GetInt("SweetsLeft"));

        PlayerPrefs.SetString("LastEnergyTime", old);
        PlayerPrefs.SetString("LastLoginTime", old);
        Host.Open();
        Assert.Equal(0, PlayerPrefs.GetInt("AdCharges"));
        Assert.Equal(10, PlayerPrefs.GetInt("SweetsLeft"));
        Assert.NotEqual(old, PlayerPrefs.GetString("LastLoginTime"));

        // The device's regional date format changes between launches.
        CultureInfo before = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("ko-KR");
        Host.Press("ad");
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        PlayerPrefs.SetInt("SweetsLeft", 4);
        Host.Open();
        // Culture is restored before the asserts, so a failing assert cannot leave it changed for
        // later tests. The ad time saved under Korean culture must still read as recent under
        // German: the charge survives and SweetsLeft stays 4.
        CultureInfo.CurrentCulture = before;
        Assert.Equal(1, PlayerPrefs.GetInt("AdCharges"));
        Assert.Equal(4, PlayerPrefs.GetInt("SweetsLeft"));
    }

    [Fact]
    public void MuteIsRememberedAfterARestart()
    {
        Host.Open();
        AudioSource music = Find<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.True(Host.Press("mute"));
        Assert.False(music.isPlaying);

        Host.Open();
        Assert.False(Find<AudioSource>().isPlaying);
        Host.Press("mute");
        Host.Open();
        Assert.True(Find<AudioSource>().isPlaying);
    }

    [Fact]
    public void FightButtonOpensTheGameSceneWithTheEquippedWeapon()
    {
        Host.Open();
        // Weapon 3 is marked owned directly so the shop can equip it.
        PlayerPrefs.SetString("IsReady3", "true");
        Host.Press("shop");
        Host.Wait(1);
        Host.Press("weapon3");
        Assert.True(Host.Press("fight"));
        // MenuData is gone and ChessRounds exists, so the scene has switched. The equipped weapon
        // shows a frame later.
        Assert.Null(Find<MenuData>());
        Assert.NotNull(Find<ChessRounds>());
        Host.Wait(0.1f);
        Assert.Equal("Weapon 3", Shown("Weapon"));
    }
}
