using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CameraAndIntroTests
{
    [Fact]
    public void NewGamePassesThroughTheIntroScene()
    {
        Engine.StartProgram();
        Program.Click("NewGame", "Alice");
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Assert.Contains(StandIn.SceneObjects, go => go.GetComponent<Cutscene>() != null);
        // The scene is still Intro after 60 frames but Scene1 after 260, so these two waits
        // bracket when the intro hands over to the town.
        Engine.Play("wait 60\n");
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Engine.Play("wait 200\n");
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
        Engine.Play("wait 300\n");
        Assert.Contains("[txtDaysPlayed] Day 1 of Spring", StandIn.Log);
        Engine.NoExceptions();
    }

    [Fact]
    public void SprintLeavesDustWithBothKeysHeld()
    {
        Engine.FreeInTown("Alice");
        PlayerController player = Camera.main.GetComponent<GameScript>().playerTransform.GetComponent<PlayerController>();
        Vector2 from = PlayerController.pos;
        Engine.Play("key S+LeftShift 40\n");
        Engine.NoExceptions();
        // After 40 frames with both keys held, the sprint dust objects sit at six distinct
        // positions.
        Assert.Equal(6, player.sprintDust.Select(d => d.transform.position).Distinct().Count());
        Assert.True(from.y - PlayerController.pos.y > 0.45f);
    }

    [Fact]
    public void CameraFollowsThePlayerInANewGame()
    {
        Engine.FreeInTown("Alice");
        Engine.Walk("S", 5);
        Engine.Walk("D", 5);
        Engine.Play("wait 60\n");
        Vector3 cam = Camera.main.transform.position;
        // The camera centres on the player's x and sits 0.3 above its y, each checked to one
        // decimal place after 60 frames of settling.
        Assert.Equal(PlayerController.pos.x, cam.x, 1);
        Assert.Equal(PlayerController.pos.y + 0.3f, cam.y, 1);
    }

    [Fact]
    public void ScenicModeZoomsOutAndBackInAboutASecond()
    {
        Engine.FreeInTown("Alice");
        Program.Click("ScenicMode", null);
        Engine.Play("wait 80\n");
        Assert.True(GameScript.inScenicMode && !GameScript.interacting);
        Assert.True(Camera.main.orthographicSize >= 1.5f);
        Engine.Play("button Cancel\nwait 70\n");
        Assert.False(GameScript.inScenicMode || GameScript.interacting);
        Assert.Equal(1f, Camera.main.orthographicSize);
    }

    [Fact]
    public void VsyncToggleIsKeptForTheNextRun()
    {
        Engine.NewGame("Alice");
        Program.Click("ChangeVSYNC", null);
        Assert.Contains("vsync off", StandIn.Log);
        // A new process starts with vsync on; the menu reads the setting back.
        QualitySettings.vSyncCount = 1;
        Engine.RestartProgram();
        // Reading 0 after setting 1 just before the restart shows the program restored the stored
        // toggle, not the process's value.
        Assert.Equal(0, QualitySettings.vSyncCount);
    }
}
