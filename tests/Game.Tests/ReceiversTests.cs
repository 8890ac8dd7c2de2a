/*
 * Each test builds a small scene through Engine.Scene, sends a message by name with SendMessage to
 * one object, and checks what that object changed or what it passed on to the main camera.
 * CameraMessages sits on the main camera and records the messages it gets, so the tests can check
 * their order and arguments. NoMissingReceiver ends each test by checking that every message sent
 * found a method and that nothing threw.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The messages that GameScript sends to the objects of the town, each reaching its receiver.</summary>
public class ReceiversTests
{
    /// <summary>
    /// Its methods are private and are reached only by name through SendMessage; each one adds its
    /// name, plus any tier it was given, to got.
    /// </summary>
    public class CameraMessages : MonoBehaviour
    {
        public List<string> got = new List<string>();

        void AbleToCatch() { got.Add("AbleToCatch"); }
        void NotAbleToCatch() { got.Add("NotAbleToCatch"); }
        void PickFruitSuccess(int tier) { got.Add("PickFruitSuccess " + tier); }
    }

    /// <summary>
    /// The tag and the Camera component are what Unity's Camera.main looks for, so code that
    /// reaches the camera that way lands on this recorder.
    /// </summary>
    static CameraMessages MainCamera()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam.AddComponent<CameraMessages>();
    }

    static void NoMissingReceiver()
    {
        // A message that finds no method is logged as a line ending in "has no receiver!", so such
        // a line means a name did not match.
        Assert.DoesNotContain(StandIn.Log, line => line.EndsWith("has no receiver!"));
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void BloomingTreeGivesFruitFromItsOwnCell()
    {
        CameraMessages cam = null;
        WoodScript tree = null;
        Engine.Scene(() =>
        {
            cam = MainCamera();
            tree = Engine.Add<WoodScript>("Slimeapple Tree");
            tree.tag = "tree";
        });
        // Cell 0 is cleared and cell 1234 is set to 3; after Bloom(1234) and Request, only cell
        // 1234 drops to 2, which shows the fruit comes from the tree's own cell.
        GameScript.bloomLevel[0] = 0;
        GameScript.bloomLevel[1234] = 3;
        tree.SendMessage("Bloom", 1234);
        tree.SendMessage("Request");
        Assert.Equal(2, GameScript.bloomLevel[1234]);
        Assert.Equal(new[] { "PickFruitSuccess 0" }, cam.got);
        NoMissingReceiver();
        // bloomLevel is static and shared with the other tests, so the cell is put back.
        GameScript.bloomLevel[1234] = 0;
    }

    [Fact]
    public void FishTurnsToTheBobberBitesAndRunsAway()
    {
        CameraMessages cam = null;
        FishScript fish = null;
        Engine.Scene(() =>
        {
            cam = MainCamera();
            fish = Engine.Add<FishScript>("Fish");
            fish.gameObject.AddComponent<BoxCollider2D>();
        });
        // The bobber is at +0.1 on x, to the right of the fish, and the fish must flip to face it.
        fish.SendMessage("InterestedFish", new Vector2(0.1f, 0f));
        Assert.True(fish.r.flipX);
        // 240 frames give the fish time to bite and then let go, in that order.
        StandIn.Frames(4 * 60);
        Assert.Equal(new[] { "AbleToCatch", "NotAbleToCatch" }, cam.got.GetRange(0, 2));

        fish.SendMessage("RunAway");
        Assert.False(fish.r.flipX);
        Assert.False(fish.GetComponent<BoxCollider2D>().enabled);
        // The count is taken before the run-away, so any later bite would show up as a larger
        // count.
        int bites = cam.got.Count;
        StandIn.Frames(90);
        Assert.True(fish == null);
        Assert.Equal(bites, cam.got.Count);
        NoMissingReceiver();
    }

    [Fact]
    public void HouseNamesItsDoorWithItsNumberAndShowsTheDaysEvent()
    {
        GameObject house = null;
        HouseScript square = null;
        Engine.Scene(() =>
        {
            house = Prefabs.House("Dudley's House");
            square = Engine.Add<HouseScript>("Town Square");
            square.eventObj = new GameObject[3];
        });
        house.SendMessage("SetHouseNum", 3);
        house.SendMessage("CloseDoor");
        Assert.Equal("3", house.GetComponent<HouseScript>().door.name);

        // InitEvent turns on only the object at the event's index, so event 0 shows index 0 and
        // event 2 shows index 2.
        int trade = 2, none = 0;
        square.SendMessage("InitEvent", trade);
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(square.eventObj, o => o.activeSelf));
        square.SendMessage("InitEvent", none);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(square.eventObj, o => o.activeSelf));
        NoMissingReceiver();
    }

    [Fact]
    public void MusicBoxPlaysWhatItIsToldAtTheMusicVolume()
    {
        MusicBox box = null;
        AudioSource audio = null;
        Engine.Scene(() =>
        {
            audio = Engine.Add<AudioSource>("Music Box");
            box = audio.gameObject.AddComponent<MusicBox>();
        });
        // musicVolume is static, so it is saved here and restored at the end.
        float volume = MenuScript.musicVolume;
        MenuScript.musicVolume = 0.5f;
        box.SendMessage("PlayNight");
        Assert.Same(box.nightMusic, audio.clip);
        Assert.True(audio.isPlaying);
        Assert.Equal(0.5f, audio.volume);
        box.SendMessage("PlayCavern");
        Assert.Same(box.cavernMusic, audio.clip);

        MenuScript.musicVolume = 0.2f;
        box.SendMessage("ChangeVolume");
        Assert.Equal(0.2f, audio.volume);
        box.SendMessage("FadeOut");
        StandIn.Frames(60);
        Assert.Equal(0f, audio.volume);
        MenuScript.musicVolume = volume;
        NoMissingReceiver();
    }

    [Fact]
    public void ChunkWallsOffTheSidesWithNoNeighbour()
    {
        ChunkScript chunk = null;
        Engine.Scene(() => chunk = Engine.Add<ChunkScript>("Chunk 0"));
        // A 1 marks a side with a neighbour and hides that wall, so {1,0,0,1} leaves only the
        // middle two walls up.
        chunk.SendMessage("SetWalls", new[] { 1, 0, 0, 1 });
        Assert.Equal(new[] { false, true, true, false }, System.Array.ConvertAll(chunk.walls, o => o.activeSelf));
        NoMissingReceiver();
    }

    [Fact]
    public void SpawnedItemCanBePickedUpOnceItHasArrived()
    {
        BoxCollider2D box = null;
        Engine.Scene(() =>
        {
            box = Engine.Add<BoxCollider2D>("240");
            // The collider starts disabled, so the assertion shows EnableCollider is what turned
            // it on.
            box.enabled = false;
            box.gameObject.AddComponent<SpawnedItem>();
        });
        box.SendMessage("EnableCollider");
        Assert.True(box.enabled);
        NoMissingReceiver();
    }
}
