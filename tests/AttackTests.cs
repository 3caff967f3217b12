/*
 * Each test calls NewGame, drives the game with Play's typed commands (waits, mouse moves, key and
 * button names, pointer events) or drops shots in with Launch, and then checks the result through
 * Field readings, live object counts or the spawner's transform. The expected values below are
 * what the game's rules must produce.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules of the alien attack: the spawner's shots and fighters, and what lasers do to them.
/// </summary>
public class AttackTests
{
    [Fact]
    public void StoppedSpawnerFiresMissilesAboveAndBelowTurnedFortyFiveDegreesAndPowerShots()
    {
        NewGame();
        Spawner().transform.position = new Vector3(16.5f, 0);
        var sides = new HashSet<float>();
        var seen = new HashSet<Missile>();
        // The loop runs at most 5000 steps. It stops early once missiles have been seen on both
        // sides of the spawner and at least one power shot is live.
        for (int frame = 0; frame < 5000 && (sides.Count < 2 || Count<Powershot>() == 0); frame++)
        {
            Type("wait 0.02");
            // HashSet.Add returns true only the first time, so each missile is checked once, in
            // the first step it is found.
            foreach (var missile in Object.FindObjectsOfType<Missile>().Where(seen.Add))
            {
                var side = missile.transform.position.y - Spawner().transform.position.y;
                // The heading is the local x axis turned by the missile's rotation. A missile 5
                // above the spawner must point at 45 degrees ±2, and one 5 below at -45.
                var heading = missile.transform.rotation * new Vector3(1, 0);
                sides.Add(side);
                var turn = 45 * System.Math.Sign(side);
                Assert.InRange(System.Math.Atan2(heading.y, heading.x) * Mathf.Rad2Deg, turn - 2, turn + 2);
            }
        }

        // Missiles must spawn exactly 5 above and 5 below the spawner, never level with it.
        Assert.Equal(new HashSet<float> { 5, -5 }, sides);
        Assert.True(Count<Powershot>() > 0);
        // No fighter may appear during the whole run.
        Assert.Equal("0", Field("fighters"));
    }

    [Fact]
    public void MissileIsGoneAfterEightSeconds()
    {
        NewGame();
        Launch(Spawner().missile, new Vector3(100, 100));

        // The two waits bracket the missile's eight-second life: it is still live at 7.9 s and
        // gone by 8.1 s.
        Type("wait 7.9");
        Assert.Equal("1", Field("missiles"));
        Type("wait 0.2");
        Assert.Equal("0", Field("missiles"));
    }

    [Fact]
    public void FighterReachingEarthTakesOneHealth()
    {
        NewGame();
        Spawner().FighterSpawnCount = 1;
        // The test waits in 0.1 s steps, at most 300 of them, and stops as soon as the earth field
        // leaves "10".
        for (int step = 0; step < 300 && Field("earth") == "10"; step++)
        {
            Type("wait 0.1");
        }

        Assert.Equal("9", Field("earth"));
        // One hit must not end the game: the game scene stays loaded.
        Assert.Equal("GGJ_Project_Scene", Field("scene"));
    }

    [Fact]
    public void LaserDestroysAMissileButAPowerShotSwallowsIt()
    {
        NewGame();
        Launch(Spawner().missile, new Vector3(14, -14));
        Type("mouse 14 -14", "Left_Click", "wait 1.5");
        // The laser and the missile must both be gone, so the hit removes the two of them.
        Assert.Equal("0", Field("missiles"));
        Assert.Equal("0", Field("lasers"));

        Launch(Spawner().powerShot, new Vector3(-14, 14));
        Type("mouse -14 14", "Left_Click", "wait 1.5");
        // The power shot survives, the laser is gone and the score stays 0.
        Assert.Equal("1", Field("powershots"));
        Assert.Equal("0", Field("lasers"));
        Assert.Equal("0", Field("score"));
    }

    [Fact]
    public void SeventyFiveLaserHitsMakeTheSpawnerExplodeAndComeAgain()
    {
        NewGame();
        Spawner().transform.position = new Vector3(16.5f, 0);
        Type("wait 0.6");
        var laser = GameObject.Find("Earth").GetComponent<Earth>().shot;
        // Seventy-four hits give no points. The 75th adds 150, moves the spawner to an x of about
        // ±45, and sends it back toward x = 0: its x velocity has the opposite sign to its
        // position.
        for (int i = 0; i < 74; i++)
        {
            Launch(laser, Spawner().transform.position);
        }
        Type("wait 0.02");
        Assert.Equal("0", Field("score"));

        Launch(laser, Spawner().transform.position);
        Type("wait 0.02");
        Assert.Equal("150", Field("score"));
        Assert.Equal(45, System.Math.Abs(Spawner().transform.position.x), 1);
        Assert.Equal(-System.Math.Sign(Spawner().transform.position.x), System.Math.Sign(Spawner().GetComponent<Rigidbody2D>().velocity.x));
    }

    [Fact]
    public void EarthHoldsFireWhileCommandingOrWhileThePointerIsOverAButton()
    {
        NewGame();
        Type("mouse 10 0", "1", "Left_Click");
        // The test expects no laser to be fired here, nor while the pointer is over
        // Satellite2Button. Once the pointer leaves the button, a click fires exactly one.
        Assert.Equal("0", Field("lasers"));

        Type("1", "pointer enter Satellite2Button", "Left_Click");
        Assert.Equal("0", Field("lasers"));

        Type("pointer exit Satellite2Button", "Left_Click");
        Assert.Equal("1", Field("lasers"));
    }
}
