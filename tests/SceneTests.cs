/*
 * Checks each scene's build index after a second of running, the shape of the mission data, and a
 * sorting example run inside the main menu.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    [Theory]
    [InlineData("GamePlay", 0), InlineData("MainMenu", 1), InlineData("Settings", 2), InlineData("WeaponSelection", 3)]
    [InlineData("MissionMenu", 4), InlineData("LoadingSceen", 5), InlineData("MainScene", 6)]
    public void EachSceneLoadsAndRunsASecondWithoutAnError(string scene, int buildIndex)
    {
        Launch(scene);
        Do("wait 1");
        // Any ERROR printed during the second fails the case before the index is checked.
        Assert.Equal(buildIndex, Application.loadedLevel);
    }

    [Fact]
    public void MissionDataHoldsSevenMissionsOfFiveTasksWithCaseFourForMissionSix()
    {
        Launch("MainScene");
        var missions = Get("MissionManager").GetComponent<MissionManagerClass>().missionManager;
        Assert.Equal(7, missions.Count);
        Assert.All(missions, m => Assert.Equal(5, m.tasks.Count));
        // For these two entries, list order and missionId differ: the fourth holds 6 and the sixth
        // holds 4.
        Assert.Equal(6, missions[3].tasks[0].missionId);
        Assert.Equal("Kill 200 Zombies in a total", missions[3].tasks[0].statementForTask);
        Assert.Equal(4, missions[5].tasks[0].missionId);
    }

    [Fact]
    public void BadGuysSortByPower()
    {
        Launch("MainMenu");
        // SomeClass prints its entries in ascending power within a 0.02 s wait, while
        // SomeOtherClass prints nothing.
        Assert.Equal("Pip 5\nHarvey 50\nMagneto 100", Do("add SomeClass", "wait 0.02"));
        Assert.Equal("", Do("add SomeOtherClass", "wait 0.02"));
    }
}
