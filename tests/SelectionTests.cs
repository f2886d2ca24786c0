/*
 * Each test sets the two track counters, opens the race screen, then presses buttons and checks
 * Game fields, loaded scene indices and logged Output. The first test covers chapter screens,
 * track locks, failed purchases and the delayed scene load. The second covers the weapon arrows
 * and Play, and the third shows how the gun unlock flags decide the lock.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : GameTest
{
    static void Selection(int trackcounter, int trackcounterChp2)
    {
        MainMenu();
        // The counters are written after MainMenu, so they are in place before RaceBtn opens the
        // selection screen.
        PlayerPrefs.SetInt("trackcounter", trackcounter);
        PlayerPrefs.SetInt("trackcounterChp2", trackcounterChp2);
        Do("press RaceBtn");
    }

    [Fact]
    public void ChaptersOpenTracksBelowTheirCountersAndATrackOpensTheWeaponScreen()
    {
        Selection(3, 12);
        Do("press Chapter1Btn");
        Assert.Equal(1, Game.chapterNo);
        // With trackcounter 3, Track3 is the highest open track in chapter 1: its button is
        // enabled and its Lock child hidden, while Track4 is disabled and shows Lock.
        Assert.True(Part<Button>("Track3").enabled);
        Assert.False(Part<Button>("Track4").enabled);
        Assert.False(Obj("Track3").transform.Find("Lock").gameObject.activeSelf);
        Assert.True(Obj("Track4").transform.Find("Lock").gameObject.activeSelf);
        Do("press Track4");
        Assert.Contains("Track4 can't be tapped", Output);
        Do("press UnlockTracksBtn");
        // The purchase is expected to fail, and the test reads the failure from the logged text.
        Assert.Contains("Billing: purchase of " + AppConstants.STORE_UNLOCK_TRACKS + " FAILED", Output);
        Do("press Ch1BackBtn", "press Chapter2Btn");
        Assert.Equal(2, Game.chapterNo);
        // Chapter 2 follows trackcounterChp2 instead, so a value of 12 opens Track12 and leaves
        // Track13 locked.
        Assert.True(Part<Button>("Track12").enabled);
        Assert.False(Part<Button>("Track13").enabled);
        Do("press UnlockTracks2Btn");
        Assert.Contains("Billing: purchase of commando_unlock_tracks_2 FAILED", Output);
        Do("press Ch2BackBtn");
        Assert.True(Shown("ChapterSele"));
        Assert.False(Shown("Ch2"));
        Do("press Chapter1Btn", "press Track3");
        Assert.Equal(3, Game.currentLevel);
        Assert.Equal(3, Application.loadedLevel);

        Selection(1, 12);
        // Escape and BackBtn on the race screen both return to scene 1.
        Do("key Escape");
        Assert.Equal(1, Application.loadedLevel);
        Do("press RaceBtn", "press BackBtn");
        Assert.Equal(1, Application.loadedLevel);
        Do("press RaceBtn");
        SelectionScript selection = Part<SelectionScript>("Selection");
        // NewScene(5) is started directly: scene 2 is still loaded at 4.9 seconds, and by 5.1
        // seconds scene 3 is loaded with currentLevel 5.
        selection.StartCoroutine(selection.NewScene(5));
        Do("wait 4.9");
        Assert.Equal(2, Application.loadedLevel);
        Do("wait 0.2");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(5, Game.currentLevel);
    }

    [Fact]
    public void WeaponArrowsStepAndStopAtTheEndsAndPlayStartsTheLevel()
    {
        Selection(2, 12);
        Do("press Chapter1Btn", "press Track2", "wait 0.1");
        // The back arrow is hidden at Gun1 and the forward arrow at Gun3, so the arrows step
        // through three guns.
        Assert.False(Shown("BKBtn"));
        Do("press FRBtn");
        Assert.True(Shown("Gun2"));
        // Gun2 starts locked here: Lock replaces PlayBtn, and pressing it opens the buy panel,
        // which OKBtn closes.
        Assert.True(Shown("Lock"));
        Assert.False(Shown("PlayBtn"));
        Do("press Lock");
        Assert.True(Shown("BuyGunPanal"));
        Do("press OKBtn");
        Assert.False(Shown("BuyGunPanal"));
        Do("press FRBtn");
        Assert.True(Shown("Gun3"));
        Assert.False(Shown("FRBtn"));
        Do("press BKBtn", "press BKBtn");
        Assert.True(Shown("Gun1"));
        Assert.False(Shown("BKBtn"));
        Assert.True(Shown("PlayBtn"));
        Do("press PlayBtn");
        // Playing with the first gun stores selectedGun 0 and loads scene 5.
        Assert.Equal(0, Game.selectedGun);
        Assert.Equal(5, Application.loadedLevel);

        Selection(2, 12);
        Do("press Chapter1Btn", "press Track1", "key Escape");
        // From the weapon screen, Escape and BackBtn both return to scene 2.
        Assert.Equal(2, Application.loadedLevel);
        Do("press Chapter1Btn", "press Track1", "press BackBtn");
        Assert.Equal(2, Application.loadedLevel);
    }

    // The second weapon follows gun 1's flag, the third gun 2's; an unlocked one can be played.
    [Fact]
    public void GunLockFlagsOnTheWeaponScreen()
    {
        Selection(1, 12);
        PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_GUN_1, true);
        Do("press Chapter1Btn", "press Track1", "wait 0.1", "press FRBtn");
        Assert.False(Game.isGunLocked);
        Assert.True(Shown("PlayBtn"));
        Do("press FRBtn");
        Assert.True(Game.isGunLocked);
        Assert.True(Shown("Lock"));
        PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_GUN_2, true);
        // The flag set while Gun3 is showing is read only after stepping back and forward again.
        Do("press BKBtn", "press FRBtn");
        Assert.False(Game.isGunLocked);
        Do("press PlayBtn");
        Assert.Equal(2, Game.selectedGun);
    }
}
