/*
 * Runs the six level-picker types through one shared set of tests by reflection. MakePicker adds a
 * component of the given type and fills its LevelsNo, LevelLocked, LoadingSplash and, where
 * present, LevelSelection fields. The theories then read those fields, a static level-number field
 * and PlayerPrefs keys by name. Each type's key prefix, method and field names come from
 * InlineData, so a renamed member fails only when the test runs, not when it compiles.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelSelectTests : SceneTest
{
    /// <summary>A level picker of that type with two entries, fields set as the inspector would.</summary>
    static MonoBehaviour MakePicker(Type type, bool selectionShows = true)
    {
        GameObject made = Make(type.Name);
        // AddComponent<T> is reached through MakeGenericMethod because the type is known only at
        // run time. GetMethod with just a name needs GameObject to have a single public
        // AddComponent method, or it throws.
        var picker = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(made, null);
        type.GetField("LevelsNo").SetValue(picker, new[] { Make("Open2"), Make("Open3") });
        type.GetField("LevelLocked").SetValue(picker, new[] { Make("Locked2"), Make("Locked3") });
        type.GetField("LoadingSplash").SetValue(picker, Make("LoadingSplash"));
        // The null-conditional skips types that have no LevelSelection field. selectionShows
        // decides whether that panel starts active.
        type.GetField("LevelSelection")?.SetValue(picker, Make("LevelSelection", selectionShows));
        return picker;
    }

    /// <summary>
    /// Reads a GameObject array field from the picker by its name.
    /// </summary>
    static GameObject[] Field(MonoBehaviour picker, string name) => (GameObject[])picker.GetType().GetField(name).GetValue(picker);

    [Theory]
    [InlineData(typeof(LockingManagementDesert), "L")]
    [InlineData(typeof(LockingManagementJungle), "JL")]
    [InlineData(typeof(LockingManagementMountain), "ML")]
    [InlineData(typeof(LockingManagementModren), "MML")]
    [InlineData(typeof(LockingManagementAncient), "AL")]
    [InlineData(typeof(LockingManagementMedieval), "MedL")]
    public void AnEntryIsUnlockedOnlyWhenItsKeyIsOne(Type type, string key)
    {
        // Keys are the prefix plus the level, for example "L" + 2 gives L2. Entry index 0 is level
        // 2 and index 1 is level 3. L2 holds 1 and opens; L3 holds 2 and stays locked, so only an
        // exact 1 unlocks.
        PlayerPrefs.SetInt(key + 2, 1);
        PlayerPrefs.SetInt(key + 3, 2);
        MonoBehaviour picker = MakePicker(type);
        Engine.Step();
        GameObject[] open = Field(picker, "LevelsNo"), locked = Field(picker, "LevelLocked");
        Assert.True(open[0].activeSelf);
        Assert.False(locked[0].activeSelf);
        Assert.False(open[1].activeSelf);
        Assert.True(locked[1].activeSelf);
        Assert.False(((GameObject)type.GetField("LoadingSplash").GetValue(picker)).activeSelf);
    }

    [Theory]
    [InlineData(typeof(LockingManagementDesert))]
    [InlineData(typeof(LockingManagementJungle))]
    [InlineData(typeof(LockingManagementMountain))]
    public void EntriesAreLeftAloneWhileTheSelectionPanelIsHidden(Type type)
    {
        // Only these three types are listed. With LevelSelection hidden, one frame leaves both the
        // open and the locked entries active as made, so nothing was switched.
        MonoBehaviour picker = MakePicker(type, selectionShows: false);
        Engine.Step();
        Assert.True(Field(picker, "LevelsNo")[0].activeSelf);
        Assert.True(Field(picker, "LevelLocked")[0].activeSelf);
    }

    [Theory]
    [InlineData(typeof(LockingManagementDesert), "LoadDesertLevel", "LevelNumber", "Desert", "notModern", "Inventory", "Ad ShowInterstitial", 0.1f)]
    [InlineData(typeof(LockingManagementJungle), "LoadJungleLevel", "LevelNumberJ", "Jungle", "notModern", "Inventory", "Ad ShowInterstitial", 0.1f)]
    [InlineData(typeof(LockingManagementMountain), "LoadMountainLevel", "LevelNumberM", "Mountain", "notModern", "Inventory", "Ad ShowInterstitial", 0.1f)]
    [InlineData(typeof(LockingManagementModren), "LoadLevel1", "LevelNumberMM", "Desert", "modern", "Inventory", "Ad ShowUnityAddAndAdmob", 0.2f)]
    [InlineData(typeof(LockingManagementAncient), "LoadLevel1", "LevelNumberAncient", "Jungle", "ancient", "Inventory", "Ad ShowUnityAddAndAdmob", 0.2f)]
    [InlineData(typeof(LockingManagementMedieval), "LoadLevel1", "LevelNumberMedieval", "", "", "Medieval", "Ad ShowUnityAddAndAdmob", 0.2f)]
    public void APickStoresTheLevelModeAndSceneLoadsAndAsksForAnAdLater(Type type, string pick, string level, string scene, string mode, string loaded, string ad, float adDelay)
    {
        MonoBehaviour picker = MakePicker(type);
        Engine.Step();
        // Every pick passes level 3, and the static field read below must hold that same 3.
        type.GetMethod(pick).Invoke(picker, new object[] { 3 });
        // Modern, Ancient and Medieval load through their LoadScene buttons.
        type.GetMethod("LoadScene")?.Invoke(picker, new object[] { scene });
        // The level number is a static field, hence GetValue(null).
        Assert.Equal(3, type.GetField(level).GetValue(null));
        Assert.True(((GameObject)type.GetField("LoadingSplash").GetValue(picker)).activeSelf);
        // Medieval's row expects empty scene and mode strings, which is also what
        // PlayerPrefs.GetString returns for a key that was never set.
        Assert.Equal(scene, PlayerPrefs.GetString("scene"));
        Assert.Equal(mode, PlayerPrefs.GetString("mode"));
        Assert.Equal(loaded, SceneManager.GetActiveScene().name);
        // First the test runs 0.05 s short of adDelay and expects no ad line. Then 0.1 s more must
        // produce it, which pins the ad request between those two times.
        Run(adDelay - 0.05f);
        Assert.Equal(0, Logged(ad));
        Run(0.1f);
        Assert.Equal(1, Logged(ad));
    }

    [Fact]
    public void APickAsksForNoAdOnceAdsAreRemoved()
    {
        // With adsRemoved at 1, no ad line appears even after 0.5 s, yet the pick still loads
        // Inventory.
        PlayerPrefs.SetInt("adsRemoved", 1);
        var picker = (LockingManagementDesert)MakePicker(typeof(LockingManagementDesert));
        picker.LoadDesertLevel(2);
        Run(0.5f);
        Assert.Equal(0, Logged("Ad ShowInterstitial"));
        Assert.Equal("Inventory", SceneManager.GetActiveScene().name);
    }
}
