/*
 * Tests the Inventory shop (WeaponSwitch), which weapons a level owns (PlayerWeapons,
 * GunLockManagemnt) and ScoreManager. MakeShop gives WeaponSwitch three weapons, with prices,
 * names and stats in parallel arrays indexed by current. The tests read ownership from the
 * currentWeapon keys, spending from the score, and what is shown from button objects, texts and
 * sliders.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    /// <summary>The Inventory scene's shop with three weapons.</summary>
    static WeaponSwitch MakeShop()
    {
        WeaponSwitch shop = Add<WeaponSwitch>();
        // Weapon i pairs with prices[i], gameObjectNames[i] and each stat array at i, so every
        // array must keep length three. Each weapon also gets an Animator.
        shop.weapon = new[] { "Pistol", "Shotgun", "Sniper" }.Select(name => Make(name)).ToArray();
        foreach (GameObject weapon in shop.weapon)
        {
            weapon.AddComponent<Animator>();
        }
        shop.prices = new[] { 0, 100, 500 };
        shop.gameObjectNames = new[] { "Pistol", "Shotgun", "Sniper" };
        shop.damagesValues = new[] { 0.1f, 0.2f, 0.3f };
        shop.rangeValues = new[] { 0.4f, 0.5f, 0.6f };
        shop.powerValues = new[] { 0.7f, 0.8f, 0.9f };
        shop.ammoValues = new[] { 1f, 2f, 3f };
        shop.damageSlider = Add<Slider>();
        shop.rangeSlider = Add<Slider>();
        shop.powerSlider = Add<Slider>();
        shop.ammoSlider = Add<Slider>();
        shop.priceText = Add<Text>();
        shop.nameText = Add<Text>();
        shop.nameText.gameObject.AddComponent<Animation>();
        shop.playButton = Make("Play");
        shop.lockButton = Make("Lock");
        // NotEnough and loadingSplash start hidden and the other objects start shown, so the first
        // frame's toggling is visible either way.
        shop.NotEnough = Make("NotEnough", false);
        shop.buy = Make("Buy");
        shop.Unloced = Make("Unlocked");
        shop.loadingSplash = Make("LoadingSplash", false);
        shop.withAds = Make("WithAds");
        shop.NoAds = Make("NoAds");
        return shop;
    }

    [Fact]
    public void FirstRunOwnsWeaponZeroAndShowsItsPriceNameAndStats()
    {
        WeaponSwitch shop = MakeShop();
        Engine.Step();
        // On the first run weapon 0 is owned, stored as currentWeapon0 = 1, and its price of 0
        // shows as "0".
        Assert.Equal(1, PlayerPrefs.GetInt("currentWeapon0"));
        Assert.Equal("0", shop.priceText.text);
        Assert.Equal("Pistol", shop.nameText.text);
        Assert.Equal(new[] { 0.1f, 0.4f, 0.7f, 1f }, new[] { shop.damageSlider, shop.rangeSlider, shop.powerSlider, shop.ammoSlider }.Select(s => s.value));
        Assert.True(shop.playButton.activeSelf && shop.Unloced.activeSelf);
        Assert.False(shop.buy.activeSelf || shop.lockButton.activeSelf);
        Assert.True(shop.withAds.activeSelf);
        Assert.False(shop.NoAds.activeSelf);
        // The weapon objects are switched only later: after 0.5 s, only weapon 0 is active.
        Run(0.5f);
        Assert.Equal(new[] { true, false, false }, shop.weapon.Select(w => w.activeSelf));
    }

    [Fact]
    public void NextAndPreviousWrapAroundAndShowOneWeaponAfterTheExit()
    {
        WeaponSwitch shop = MakeShop();
        Engine.Step();
        // Previous from 0 wraps around to 2, the last index; below, next from 2 wraps to 0.
        shop.preVehicle();
        Assert.Equal(2, shop.current);
        // The change is delayed: at 0.4 s weapon 0 still shows, and by 0.5 s only weapon 2 does.
        Run(0.4f);
        Assert.True(shop.weapon[0].activeSelf);
        Run(0.1f);
        Assert.Equal(new[] { false, false, true }, shop.weapon.Select(w => w.activeSelf));
        Assert.Equal("500", shop.priceText.text);
        Assert.True(shop.buy.activeSelf && shop.lockButton.activeSelf);
        Assert.False(shop.playButton.activeSelf);
        shop.nextVehicle();
        Assert.Equal(0, shop.current);
        shop.nextVehicle();
        Assert.Equal(1, shop.current);
        // Each switch plays the "objName" clip on the name text's Animation.
        Assert.True(shop.nameText.GetComponent<Animation>().IsPlaying("objName"));
    }

    [Fact]
    public void BuyingTakesThePriceFromTheScoreOnlyWhenItCoversIt()
    {
        // The saved score is 120. The Sniper at 500 is refused with NotEnough, and the Shotgun at
        // 100 is bought, leaving 20.
        PlayerPrefs.SetInt("HightScore", 120);
        ScoreManager score = MakeScore();
        WeaponSwitch shop = MakeShop();
        Engine.Step();
        shop.current = 2;
        shop.BuyObject();
        Assert.True(shop.NotEnough.activeSelf);
        // HasKey is used instead of GetInt, so even a stored 0 would fail the check.
        Assert.False(PlayerPrefs.HasKey("currentWeapon2"));
        Assert.Equal(120, score.score);
        shop.current = 1;
        shop.BuyObject();
        Assert.False(shop.NotEnough.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("currentWeapon1"));
        Assert.Equal(20, score.score);
    }

    [Fact]
    public void PlaySavesTheWeaponAndLoadsTheStoredScene()
    {
        // Play stores current as currentWeapon, shows the splash, loads the stored scene at once
        // and asks for an ad within 0.15 s.
        PlayerPrefs.SetString("scene", "Mountain");
        WeaponSwitch shop = MakeShop();
        Engine.Step();
        shop.current = 1;
        shop.Play();
        Assert.Equal(1, PlayerPrefs.GetInt("currentWeapon"));
        Assert.True(shop.loadingSplash.activeSelf);
        Assert.Equal("Mountain", SceneManager.GetActiveScene().name);
        Run(0.15f);
        Assert.Equal(1, Logged("Ad ShowUnityAdd"));
    }

    [Fact]
    public void PlayLoadsNothingForASceneItDoesNotKnow()
    {
        // For "Modern", Play loads no scene, so the active name stays null, although the splash
        // still shows.
        PlayerPrefs.SetString("scene", "Modern");
        WeaponSwitch shop = MakeShop();
        Engine.Step();
        shop.Play();
        Assert.Null(SceneManager.GetActiveScene().name);
        Assert.True(shop.loadingSplash.activeSelf);
    }

    [Fact]
    public void BackLoadsTheMenuAndAdsFreeShowsTheNoAdsPanel()
    {
        // With ads removed, NoAds replaces withAds on the first frame, and back loads MainMenu
        // without any ad request line.
        PlayerPrefs.SetInt("adsRemoved", 1);
        WeaponSwitch shop = MakeShop();
        Engine.Step();
        Assert.False(shop.withAds.activeSelf);
        Assert.True(shop.NoAds.activeSelf);
        shop.back();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(0, Logged("Ad ShowAppLovinInt"));
    }

    [Fact]
    public void LevelWeaponsAreOwnedOnlyForAStoredOneAndTheSavedWeaponComesFirst()
    {
        // currentWeapon is 2, so firstWeapon is expected to be 3. Weapon 1's key holds 2, not 1,
        // so only weapon 0 counts as owned.
        PlayerPrefs.SetInt("currentWeapon", 2);
        PlayerPrefs.SetInt("currentWeapon0", 1);
        PlayerPrefs.SetInt("currentWeapon1", 2);
        PlayerWeapons player = Add<PlayerWeapons>();
        GunLockManagemnt locks = Add<GunLockManagemnt>();
        locks.weaponObje = new[] { Add<WeaponBehavior>(), Add<WeaponBehavior>(), Add<WeaponBehavior>() };
        Engine.Step();
        Assert.Equal(3, player.firstWeapon);
        Assert.Equal(new[] { true, false, false }, locks.weaponObje.Select(w => w.haveWeapon));
    }

    [Fact]
    public void ScoreStartsFromTheSavedScoreAndShowsAndSavesEveryChange()
    {
        // The score starts at 50 from HightScore, and adding 20 then taking 5 saves 65 at once.
        // Setting score directly to 80 is shown and saved only on the next frame.
        PlayerPrefs.SetInt("HightScore", 50);
        ScoreManager score = MakeScore();
        Engine.Step();
        ScoreManager.Instance.AddScore(20);
        ScoreManager.Instance.MinusScore(5);
        Assert.Equal(65, PlayerPrefs.GetInt("HightScore"));
        score.score = 80;
        Engine.Step();
        Assert.Equal("80", score.scoreText.text);
        Assert.Equal(80, PlayerPrefs.GetInt("HightScore"));
    }
}
