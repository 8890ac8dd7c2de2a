/*
 * Builds small scenes by hand with Engine.Scene and drives BugScript and WomperScript directly.
 * Their random choices are steered by picking the seed. A bare camera object records the
 * CatchBugSuccess message the bug sends it, and square colliders on a chosen layer serve as walls.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CreaturesTests
{
    public class CameraMessages : MonoBehaviour
    {
        public List<string> got = new List<string>();

        void CatchBugSuccess() { got.Add("CatchBugSuccess"); }
    }

    static CameraMessages MainCamera()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam.AddComponent<CameraMessages>();
    }

    /// <summary>
    /// Tries seeds from 0 upward with no limit and returns the first one whose first
    /// Random.Range(0, 3) is zero, or is not zero, as the zero flag asks. The caller reseeds with
    /// that seed, so the script's next roll repeats it.
    /// </summary>
    static int SeedWhereFirstRollOfThreeIs(bool zero)
    {
        for (int seed = 0; ; seed++)
        {
            Random.InitState(seed);
            if ((Random.Range(0, 3) == 0) == zero) return seed;
        }
    }

    static void Wall(Vector3 at, float size, int layer)
    {
        GameObject wall = new GameObject("Wall");
        wall.layer = layer;
        wall.transform.position = at;
        wall.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
    }

    [Fact]
    public void BugIsCaughtOrHopsAwayWhenRequested()
    {
        CameraMessages cam = null;
        BugScript bug = null;
        Engine.Scene(() => { cam = MainCamera(); bug = Engine.Add<BugScript>("Bug"); });
        Random.InitState(SeedWhereFirstRollOfThreeIs(false));
        bug.SendMessage("Request");
        StandIn.Frame();
        Assert.Equal(new[] { "CatchBugSuccess" }, cam.got);
        // Unity's == reports a destroyed object as null, so this shows the caught bug is gone.
        Assert.True(bug == null);

        Engine.Scene(() => { cam = MainCamera(); bug = Engine.Add<BugScript>("Bug"); });
        bug.transform.position = new Vector3(5f, 5f, 0f);
        Random.InitState(SeedWhereFirstRollOfThreeIs(true));
        bug.SendMessage("Request");
        StandIn.Frames(60);
        Assert.Empty(cam.got);
        // A zero roll sends no message, and the bug ends 0.1 from (5, 5, 0.05), to three places.
        Assert.Equal(0.1f, Vector3.Distance(new Vector3(5f, 5f, 0.05f), bug.transform.position), 3);

        // The same zero roll, with a 2 by 2 layer-9 wall over the bug at the origin and spawnMask
        // on layer 9, ends in a catch instead of a hop.
        Engine.Scene(() => { cam = MainCamera(); bug = Engine.Add<BugScript>("Bug"); Wall(Vector3.zero, 2f, 9); });
        bug.spawnMask = 1 << 9;
        Random.InitState(SeedWhereFirstRollOfThreeIs(true));
        bug.SendMessage("Request");
        StandIn.Frame();
        Assert.Equal(new[] { "CatchBugSuccess" }, cam.got);
    }

    static WomperScript Wandering(bool walledIn)
    {
        WomperScript womper = null;
        Engine.Scene(() =>
        {
            womper = Engine.Add<WomperScript>("Womper");
            womper.transform.position = new Vector3(3f, 3f, 0f);
            womper.activeAI = true;
            womper.permanentDir = -1;
            womper.speed = 1f;
            womper.waitTime = 60f;
            if (walledIn) Wall(new Vector3(3f, 3f, 0f), 1f, 10);
        });
        return womper;
    }

    [Fact]
    public void WomperWandersOneStepUnlessWalledIn()
    {
        WomperScript womper = Wandering(false);
        StandIn.Frames(30);
        Vector3 p = womper.transform.position;
        // The distance moved in x plus the distance moved in y comes to 0.1, which is one step
        // along a single axis.
        Assert.Equal(0.1f, System.Math.Abs(p.x - 3f) + System.Math.Abs(p.y - 3f), 3);
        Assert.Empty(StandIn.Exceptions);

        womper = Wandering(true);
        StandIn.Frames(30);
        Assert.Equal(new Vector3(3f, 3f, 0f), womper.transform.position);
    }
}
