/*
 * Unlocks one novice slot and one hard slot, then has GameData reload everything from the prefs
 * file and checks that only those slots came back unlocked.
 */
using UnityEngine;
using Xunit;

public class GameDataTests : Play
{
    [Fact]
    public void UnlockedSlotsSurviveAReloadOfThePrefsFile()
    {
        GameData.readLockNovice();
        Assert.All(GameData.locksNovice, locked => Assert.True(locked));
        GameData.unlockLockNovice(3);
        GameData.unlockLockHard(9);

        // Resetting the path drops the cached prefs, so Init has to read the file again.
        PlayerPrefs.FilePath = prefsFile;
        GameData.Init();

        // unlockLockNovice(3) cleared index 2, so the unlock numbers run one above the array
        // indices.
        Assert.False(GameData.locksNovice[2]);
        Assert.Equal(8, System.Array.FindAll(GameData.locksNovice, l => l).Length);
        Assert.False(GameData.locksHard[8]);
        Assert.All(GameData.locksIntermediate, locked => Assert.True(locked));
    }
}
