/*
 * Plays each job end to end from the splash screen: starting and quitting, lasers, the alien
 * spawner and its fighters, missiles on satellites, command mode, shields, jams, hiding the
 * interface and the satellites' orbit. Tests type lines through Play, pass game time with "wait"
 * lines, and read status fields and scene objects. Some set a component field directly to shorten
 * a job.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test a job of shared/JOBS.md, played through the scenes and typed lines of the player.
/// </summary>
public class JobTests
{
    [Fact]
    public void J1_SplashScreenStartsTheGameAndF1Quits()
    {
        // Done as NewGame does, but stopping on the splash screen to check it before StartGame.
        UIManager.Instance = null;
        Player.Begin();
        Assert.Equal("Splash_Screen", Field("scene"));

        Type("StartGame");
        Assert.Equal("GGJ_Project_Scene", Field("scene"));
        Assert.NotNull(GameObject.Find("LevelManager"));

        Type("F1");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void J2_LeftClickFiresALaserAtTheMouseForTwoSeconds()
    {
        NewGame();
        Type("mouse 0 10", "Left_Click");

        var laser = Object.FindObjectsOfType<Laser>().Single();
        // Angle turns the rotation into degrees about z. With the mouse at (0, 10), the laser is
        // expected to face 90 degrees and move at 15 along y.
        Assert.Equal(90, Angle(laser.transform.rotation), 2);
        Assert.Equal(15, laser.GetComponent<Rigidbody2D>().velocity.y, 3);
        Type("wait 1.9");
        Assert.Equal("1", Field("lasers"));
        Type("wait 0.2");
        Assert.Equal("0", Field("lasers"));
    }

    [Fact]
    public void J3_SpawnerComesInWithFightersThenStopsAndAttacks()
    {
        NewGame();
        Type("wait 5.1");
        Assert.Equal("2", Field("fighters"));

        Type("wait 26");
        var stop = Spawner().transform.position.x;
        // After 26 more seconds the spawner should have stopped between x 15.5 and 16.
        Assert.InRange(stop, 15.5f, 16f);
        var attacks = 0;
        for (int frame = 0; frame < 100; frame++)
        {
            Type("wait 0.02");
            // Over 100 steps of 0.02 seconds, the loop keeps the largest count of missiles and
            // power shots seen at once, so a shot that is gone by the end still counts.
            attacks = System.Math.Max(attacks, Count<Missile>() + Count<Powershot>());
        }
        Assert.True(attacks > 0);
        Assert.Equal(stop, Spawner().transform.position.x);
    }

    [Fact]
    public void J4_FightersHurtEarthUntilTheGameIsOver()
    {
        NewGame();
        // Earth starts at 2 health so the fighters end the game within 16 seconds, back on the
        // splash screen.
        GameObject.Find("Earth").GetComponent<Earth>().CurrentHealth = 2;

        Type("wait 16");

        Assert.Equal("Splash_Screen", Field("scene"));
    }

    [Fact]
    public void J5_ALaserShootsDownAFighterForPoints()
    {
        NewGame();
        // One fighter makes the Single lookup below certain. After the shot, the score is 10 and
        // Earth is still at 10.
        Spawner().FighterSpawnCount = 1;
        Type("wait 9");
        var fighter = Object.FindObjectsOfType<AlienFighter>().Single();

        Aim(fighter.transform.position);
        Type("Left_Click", "wait 2");

        Assert.DoesNotContain(fighter, Object.FindObjectsOfType<AlienFighter>());
        Assert.Equal("10", Field("score"));
        Assert.Equal("10", Field("earth"));
    }

    [Fact]
    public void J6_AMissileDisablesASatelliteUntilItIsRepaired()
    {
        NewGame();
        Type("wait 0.1");
        // The missile starts 1.3 times as far out as satellite 1, on the same line from the
        // centre.
        Launch(Spawner().missile, Satellite(1).transform.position * 1.3f);

        Type("wait 0.2");
        Assert.StartsWith("disabled,", Field("sat1"));
        Assert.Equal("disabled", Field("button1"));
        Assert.Equal("satelliteDamaged", Satellite(1).GetComponent<SpriteRenderer>().sprite.name);
        // The hit removes the missile, and after 5 seconds the satellite, its button and its
        // sprite are back to normal.
        Assert.Equal("0", Field("missiles"));

        Type("wait 5");
        Assert.StartsWith("ok,", Field("sat1"));
        Assert.Equal("deactivated", Field("button1"));
        Assert.Equal("satellite", Satellite(1).GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void J7_KeyOnePutsSatelliteOneUnderCommandAndAgainLeaves()
    {
        NewGame();
        Type("1");
        Assert.Equal("Commanding", Field("network"));
        Assert.Equal("activated", Field("button1"));
        Assert.Equal("shown", Field("prompt"));
        Assert.StartsWith("ok,selected,", Field("sat1"));
        Assert.DoesNotContain("selected", Field("sat2"));

        Type("1");
        Assert.Equal("Active", Field("network"));
        Assert.Equal("deactivated", Field("button1"));
        Assert.Equal("hidden", Field("prompt"));
        Assert.DoesNotContain("selected", Field("sat1"));
    }

    [Fact]
    public void J8_ArrowsFillTheSlotsAndSpaceSendsTheCode()
    {
        NewGame();
        Type("1", "Up", "Left", "Down", "Right");
        Assert.Equal("up,left,down,right,-,-,-,-", Field("slots"));

        Type("Space");
        Assert.Equal("Active", Field("network"));
        Assert.Equal("shown", Field("prompt"));
        Type("wait 0.3");
        Assert.Equal("hidden", Field("prompt"));
        Assert.Equal("-,-,-,-,-,-,-,-", Field("slots"));
    }

    [Fact]
    public void J9_ShieldCodeGivesTheSatelliteAShieldThatGoesWithIt()
    {
        NewGame();
        Type("1", "Up", "Right", "Down", "Left", "Space");

        var shield = Object.FindObjectsOfType<Shield>().Single();
        // The shield is a child of satellite 1, so its distance from it holds after a second of
        // orbit, and it is gone by 7.6 seconds.
        Assert.Same(Satellite(1).transform, shield.transform.parent);
        Assert.True(Satellite(1).GetComponent<SatelliteAbilities>().Cooldown);
        var gap = (shield.transform.position - Satellite(1).transform.position).magnitude;
        Type("wait 1");
        Assert.Equal(gap, (shield.transform.position - Satellite(1).transform.position).magnitude, 3);
        Type("wait 6.6");
        Assert.Equal("0", Field("shields"));
    }

    [Fact]
    public void J10_TabHidesThePanelsAndButtonsThenShowsTheButtons()
    {
        NewGame();
        Type("Tab");
        Assert.Equal("hidden", Field("button3"));
        Assert.Null(GameObject.Find("Panel"));

        Type("Tab");
        Assert.Equal("deactivated", Field("button3"));
        Assert.Null(GameObject.Find("Panel"));
    }

    [Fact]
    public void J11_SatellitesOrbitEarthFacingAwayWithWhatIsParentedToThem()
    {
        NewGame();
        Type("wait 1");
        var satellite = Satellite(2).transform;
        var shotSpawn = Satellite(2).GetComponent<SatelliteAbilities>().shotSpawn;

        var turned = Mathf.Atan2(satellite.position.y, satellite.position.x) * Mathf.Rad2Deg - 90;
        // The satellite's polar angle less 90 grows at 36 degrees a second, counted from 0.02, at
        // radius 6. Its rotation equals that polar angle, so its local x axis points straight out
        // from the centre.
        Assert.Equal(36 * (Time.time - 0.02f), turned, 1);
        Assert.Equal(6, satellite.position.magnitude, 3);
        Assert.Equal(turned + 90, Angle(satellite.rotation), 1);
        // The shot spawn sits a fifth of the satellite's distance further out along the same line.
        Assert.Equal(0, ((shotSpawn.position - satellite.position) - satellite.position * 0.2f).magnitude, 3);
    }

    [Fact]
    public void J12_JamGrowsOnTheSatelliteAndGoesAfterTenSeconds()
    {
        NewGame();
        var abilities = Satellite(3).GetComponent<SatelliteAbilities>();
        // Jam is called directly. The jam is a child of satellite 3 and must reach at least scale
        // 1 within a second.
        abilities.Jam();

        var jam = Object.FindObjectsOfType<Jam>().Single();
        Assert.Same(Satellite(3).transform, jam.transform.parent);
        Assert.True(abilities.Cooldown);
        Type("wait 1");
        Assert.True(jam.transform.localScale.x >= 1);
        Type("wait 9.1");
        Assert.Equal("0", Field("jams"));
    }
}
