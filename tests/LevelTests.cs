/*
 * Plays levels through the GameTest helpers, advancing simulated time with "wait" and tapping with
 * "press". Each test then checks Game's shared static state (health, kills, game over),
 * PlayerPrefs progress and which objects are shown. Statics such as LevelThreshold, chapterNo and
 * currentLevel are set before or right after loading, so each test fixes its level and win
 * condition first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelClockCountsDownAndTimeOutEndsTheLevel()
    {
        Level(1, "Zombie1", "DragonPivot");
        Do("wait 1");
        // Level 1 has 30 seconds; one second in, the clock reads 00:29.
        Assert.Equal("00:29", TextOf("TimeText"));
        Assert.Equal(50, Game.PlayerHealth);
        Do("wait 10");
        Assert.Equal("00:19", TextOf("TimeText"));
        // After 30.9 seconds the level is still on; by 31.1 it is over.
        Do("wait 19.9");
        Assert.False(Game.gameoverStatus);
        Do("wait 0.2");
        Assert.True(Game.gameoverStatus);
        Assert.Contains("Sound: GameOverSound", Output);
        Assert.Contains("ConsoliAds: interstitial 3", Output);
        // The sound and the interstitial come at once; the dialog appears only about 2 seconds
        // later.
        Assert.False(Shown("DialogBox"));
        Do("wait 2");
        Assert.True(Shown("GameOverText"));
        Assert.True(Shown("WeaponText"));
        Assert.False(Shown("NextButton"));
        // Reaching the kill threshold after a loss neither plays the win sound nor moves
        // trackcounter from 1.
        Game.NumOfEnemiesHit = Game.LevelThreshold;
        Do("wait 0.1");
        Assert.DoesNotContain("WinSound", Output);
        Assert.Equal(1, Pref("trackcounter"));
    }

    // The per-level time and health table; a level outside it keeps 50 health and no time.
    [Fact]
    public void TimeAndHealthTable()
    {
        // Indexed by level, with entry 0 as the fallback. The clock reads time − 1: level 1 gives
        // 29 → "00:29", level 11 gives 119 → "01:59", and level 0 gives −1 → "00:-01".
        int[] time = { 0, 30, 50, 50, 50, 60, 70, 80, 80, 80, 100, 120, 60, 60, 60, 60, 80, 80, 80, 120, 120, 120 };
        int[] health = { 50, 50, 50, 50, 80, 80, 80, 80, 80, 80, 100, 120, 100, 100, 100, 120, 120, 120, 140, 140, 160, 160 };
        // Counting down ends on level 0, loaded as Level1, so the final wait shows that a level
        // with no time ends at once.
        for (int level = 21; level >= 0; level--)
        {
            Game.currentLevel = level;
            Load(level == 0 ? "Level1" : "Level" + level);
            Do("wait 0.1");
            Assert.Equal(health[level], Game.PlayerHealth);
            Assert.Equal(string.Format("{0:00}:{1:00}", (time[level] - 1) / 60, (time[level] - 1) % 60), TextOf("TimeText"));
        }
        Do("wait 1");
        Assert.True(Game.gameoverStatus);
    }

    [Fact]
    public void ZombiesWalkOnceTheKillsReachTheirTypeAndBite()
    {
        Level(1, "DragonPivot");
        Do("wait 3");
        // At speed 2, Zombie1 walks about 6 units in 3 seconds, from z 20 to between 13 and 15.
        // Zombie2 still waits for a kill.
        Assert.InRange(Obj("Zombie1").transform.position.z, 13f, 15f);
        Assert.Equal(26, Obj("Zombie2").transform.position.z);
        while (Game.PlayerHealth == 50) Do("wait 0.1");
        // One bite takes 5 health, shown on the slider and by the blood overlay.
        Assert.Equal(45, Game.PlayerHealth);
        Assert.True(Shown("Blood"));
        Assert.Equal(45, Part<Slider>("HealthBar").value);
        Assert.Contains("Sound: Zombieattack", Output);
        Assert.Equal("attack1", Obj("Zombie1").transform.GetChild(0).GetComponent<Animation>().clip);
        // Moving the head-shot zombie next to the player and setting two kills makes it fire a
        // bullet clone from its position, aimed at the player.
        Obj("HeadShotZombie").transform.position = new Vector3(2, 0, 0);
        Game.NumOfEnemiesHit = 2;
        Do("wait 0.1");
        Transform shot = Obj("Bullet(Clone)").transform, headShot = Obj("HeadShotZombie").transform;
        Assert.Equal(headShot.position, shot.position);
        Assert.Equal(Quaternion.LookRotation(Obj("Player").transform.position - headShot.position), shot.rotation);
        // Bites go on until health reaches zero and the level is lost.
        Do("wait 10");
        Assert.True(Game.PlayerHealth <= 0);
        Assert.True(Game.gameoverStatus);
    }

    // One bite a second: the flag clears 0.5 s after the blood hides.
    [Fact]
    public void BiteCadenceIsOnceASecond()
    {
        Level(1, "DragonPivot", "Civilian");
        while (Game.PlayerHealth == 50) Do("wait 0.1");
        // 0.9 seconds after the first bite health is still 45; 1.2 seconds after it, 40.
        Do("wait 0.9");
        Assert.Equal(45, Game.PlayerHealth);
        Do("wait 0.3");
        Assert.Equal(40, Game.PlayerHealth);
    }

    [Fact]
    public void PowerUpPanelStoresTheChoiceAndShowsItsCube()
    {
        // Level 3 has the power-up button, and each count starts at 5.
        Level(3);
        Do("wait 0.1");
        Assert.False(Shown("UtilityDialog"));
        Do("press UtilityBtn");
        Assert.Equal("5", TextOf("FreezeCount"));
        Do("press FreezeBtn");
        // FreezeBtn stores Utility 1, shows only the freeze cube and closes the dialog.
        Assert.Equal(1, Pref("Utility"));
        Assert.True(Shown("FreezeCube"));
        Assert.False(Shown("BombCube"));
        Assert.True(Shown("UtilityBtn"));
        Assert.False(Shown("UtilityDialog"));
    }

    // The power-up button is hidden on levels 1, 2, 12 and 13.
    [Fact]
    public void PowerUpButtonLevels()
    {
        for (int level = 1; level <= 21; level++)
        {
            Game.currentLevel = level;
            Load("Level" + level);
            Do("wait 0.1");
            Assert.Equal(level != 1 && level != 2 && level != 12 && level != 13, Shown("UtilityBtn"));
        }
    }

    [Fact]
    public void BombKillsTheZombieThatWalksIntoItAndFreezeStopsEveryZombie()
    {
        Level(3, "DragonPivot");
        // Eight seconds covers Zombie1's 7-second walk from z 20 to the bomb cube at 6. The kill
        // pays 50 coins and turns off the zombie and its collider.
        Do("wait 0.1", "press UtilityBtn", "press BombBtn", "wait 8");
        Assert.Equal(1, Game.NumOfEnemiesHit);
        Assert.Equal(50, Pref("coins"));
        Assert.False(Shown("BombCube"));
        Assert.False(Part<Zoombie>("Zombie1").enabled);
        Assert.False(Part<BoxCollider>("Zombie1").enabled);
        Assert.Contains("Sound: BombSource", Output);

        // The freeze is timed from the moment its cube disappears. Zombie2, walking since the
        // first kill, stands still for 4.8 seconds and is moving again by 5.3.
        Do("press UtilityBtn", "press FreezeBtn");
        while (Shown("FreezeCube")) Do("wait 0.1");
        float z = Obj("Zombie2").transform.position.z;
        Do("wait 4.8");
        Assert.Equal(z, Obj("Zombie2").transform.position.z);
        Do("wait 0.5");
        Assert.True(Obj("Zombie2").transform.position.z < z);
        Assert.Equal(1, Game.NumOfEnemiesHit);
    }

    // Fireball and food can kill and pay; only the fireball turns the Zoombie off.
    [Theory]
    [InlineData("FireBallBtn", "FireBallCube", false)]
    [InlineData("FoodCaneBtn", "FoodCaneCube", true)]
    public void FireballAndFoodCanKill(string button, string cube, bool zoombieStaysOn)
    {
        Level(3, "DragonPivot");
        Do("wait 0.1", "press UtilityBtn", "press " + button, "wait 8");
        Assert.Equal(1, Game.NumOfEnemiesHit);
        Assert.Equal(50, Pref("coins"));
        Assert.False(Shown(cube));
        Assert.True(Part<OnCollisionBomb>("Zombie1").IsZombieDead);
        Assert.Equal(zoombieStaysOn, Part<Zoombie>("Zombie1").enabled);
    }

    // In bomb mode only a bomb kills: a zombie that walks into another cube lives on.
    [Fact]
    public void BombModeKillsOnlyOnABombHit()
    {
        Level(3, "DragonPivot");
        Do("wait 0.1", "press UtilityBtn", "press FreezeBtn");
        // Resetting Utility to 0 after the freeze cube is placed gives bomb mode with a non-bomb
        // cube in the zombie's path.
        PlayerPrefs.SetInt("Utility", 0);
        Do("wait 8");
        Assert.False(Part<OnCollisionBomb>("Zombie1").IsZombieDead);
        Assert.True(Part<BoxCollider>("Zombie1").enabled);
        Assert.True(Shown("FreezeCube"));
        Assert.Equal(0, Game.NumOfEnemiesHit);
        Assert.Equal(0, Pref("coins"));
    }

    [Fact]
    public void WinningShowsStatsStoresProgressAndLoadsTheNextLevel()
    {
        // A threshold of 1 makes the single bomb kill a win, and trackcounter goes from 1 to 2.
        Game.LevelThreshold = 1;
        Level(3, "DragonPivot");
        Do("wait 0.1", "press UtilityBtn", "press BombBtn", "wait 8");
        Assert.Contains("Sound: WinSound", Output);
        Assert.Contains("ConsoliAds: interstitial 4", Output);
        Assert.Equal(2, Pref("trackcounter"));
        Do("wait 2");
        Assert.True(Shown("WinText"));
        Assert.Equal("1", TextOf("ZombiesKilled"));
        Assert.Equal("50", TextOf("TotalCoins"));
        Assert.False(Shown("GameOverText"));
        // Replay keeps level 3 at index 6. With the threshold at 0 each later load wins at once,
        // so Next moves to index 7 and the menu button to 1.
        Do("press ReplayBtn");
        Assert.Equal(3, Game.currentLevel);
        Assert.Equal(6, Application.loadedLevel);
        Game.LevelThreshold = 0;
        Do("wait 2.2", "press NextButton");
        Assert.Equal(7, Application.loadedLevel);
        Do("wait 2.2", "press MainMenuBtn");
        Assert.Equal(1, Application.loadedLevel);
    }

    // Chapter progress grows by one a win, up to 11 and 21, and is stored only when it grows.
    [Theory]
    [InlineData(1, 3, "trackcounter", 3, 4)]
    [InlineData(1, 3, "trackcounter", 7, 7)]
    [InlineData(1, 11, "trackcounter", 11, 11)]
    [InlineData(2, 12, "trackcounterChp2", 12, 13)]
    [InlineData(2, 20, "trackcounterChp2", 21, 21)]
    [InlineData(2, 21, "trackcounterChp2", 21, 21)]
    public void ChapterProgress(int chapter, int level, string key, int before, int after)
    {
        // Threshold 0 wins the level as soon as it starts; the 2.2-second wait covers the dialog's
        // delay.
        Game.LevelThreshold = 0;
        Game.chapterNo = chapter;
        Level(level);
        PlayerPrefs.SetInt(key, before);
        Do("wait 2.2");
        Assert.Equal(after, Pref(key));
        // Levels 11, 20 and 21 show support in place of Next.
        Assert.Equal(level == 11 || level >= 20, Shown("SupportUsBtn"));
        Assert.Equal(level != 11 && level < 20, Shown("NextButton"));
    }

    // With the health gone and the kills reached in one frame, the level is lost.
    [Fact]
    public void LossIsCheckedBeforeWin()
    {
        Game.LevelThreshold = 5;
        Level(1);
        Do("wait 0.1");
        // Both conditions are set together, before the next frame checks them.
        Game.PlayerHealth = 0;
        Game.NumOfEnemiesHit = 5;
        Do("wait 2.2");
        Assert.Contains("Sound: GameOverSound", Output);
        Assert.DoesNotContain("WinSound", Output);
        Assert.True(Shown("GameOverText"));
        Assert.Equal(1, Pref("trackcounter"));
    }

    // The clock, the zombies and the dragon stop, past the level's time, until Resume;
    // a win after it shows the whole dialog.
    [Fact]
    public void PauseStopsTheLevelUntilResume()
    {
        Level(1);
        PlayerPrefs.SetInt("trackcounter", 5);
        // Pause shows PauseText, Resume and an interstitial. The following 40 seconds, longer than
        // the level's 30, change nothing.
        Do("wait 1", "press PauseBtn", "wait 0.6");
        Assert.True(Shown("PauseText"));
        Assert.True(Shown("ResumeBtn"));
        Assert.Contains("ConsoliAds: interstitial 2", Output);
        float z = Obj("Zombie1").transform.position.z;
        string clock = TextOf("TimeText");
        Do("wait 40");
        Assert.Equal(z, Obj("Zombie1").transform.position.z);
        Assert.Equal(clock, TextOf("TimeText"));
        Assert.Equal(50, Game.PlayerHealth);
        Assert.False(Game.gameoverStatus);
        // After Resume the dialog hides and Zombie1 walks on.
        Do("press ResumeBtn", "wait 0.5");
        Assert.False(Shown("DialogBox"));
        Assert.True(Obj("Zombie1").transform.position.z < z);
        Game.LevelThreshold = 0;
        Do("wait 2.2");
        foreach (string shown in new[] { "WinText", "ZombiesKilled", "TotalCoins", "TimeConsumed" })
            Assert.True(Shown(shown), shown);
    }

    [Fact]
    public void LevelLinksAndSupportDialog()
    {
        Game.LevelThreshold = 0;
        Level(11);
        // On level 11's end dialog, rate and more-fun open store pages, and support opens its
        // dialog.
        Do("wait 2.2", "press RateUsBtn", "press MoreFunBtn", "press SupportUsBtn");
        Assert.Contains("OpenURL: market://details?id=com.studioexample.zombiecommando", Output);
        Assert.Contains("OpenURL: market://search?q=pub:Studio%20Example", Output);
        Assert.True(Shown("SupportDialog"));
        Do("press NoThanksBtn");
        Assert.False(Shown("SupportDialog"));
        // Both dialog buttons close it.
        Do("press SupportUsBtn", "press DonateBtn");
        Assert.False(Shown("SupportDialog"));
    }

    [Fact]
    public void DragonTakesHealthWhenPassingThroughThePlayerAndFires()
    {
        Level(1, "Zombie1", "Civilian");
        // The fire starts between 4.9 and 5.1 seconds in.
        Do("wait 4.9");
        Assert.False(Part<ParticleSystem>("Fire").isPlaying);
        Do("wait 0.2");
        Assert.True(Part<ParticleSystem>("Fire").isPlaying);
        // Passing through the player costs 10 health at once. Within a second the blood hides, the
        // dragon is flying again and health stays at 40.
        Do("wait 0.7");
        Assert.Equal(40, Game.PlayerHealth);
        Assert.Equal(40, Part<Slider>("HealthBar").value);
        Assert.True(Shown("Blood"));
        Assert.Equal("attack2", Part<Animation>("Dragon").clip);
        Do("wait 1");
        Assert.False(Shown("Blood"));
        Assert.Equal("fly", Part<Animation>("Dragon").clip);
        Assert.Equal(40, Game.PlayerHealth);
    }

    [Fact]
    public void CivilianHitByAZombieRunsThenEveryZombieWalksAgain()
    {
        Level(1, "DragonPivot");
        // Zombie1 reaches the civilian within 3 seconds, which sets hurt and plays the white
        // blood.
        Do("wait 3");
        Animator civilian = Part<Animator>("CivilianModel");
        Assert.True(civilian.GetBool("hurt"));
        Assert.True(Part<ParticleSystem>("WhiteBlood").isPlaying);
        Do("wait 1");
        // The civilian runs past z 16 from its start at 14. Two seconds later it has recovered and
        // Zombie2 is walking.
        Assert.True(Obj("Civilian").transform.position.z > 16);
        Do("wait 2");
        Assert.False(civilian.GetBool("hurt"));
        Assert.Equal("walk", Obj("Zombie2").transform.GetChild(0).GetComponent<Animation>().clip);
    }
}
