/*
 * Fires missiles and power shots at satellites by cloning the spawner's prefabs at a point further
 * out along a satellite's line from the centre. It then checks shields, disabled satellites and
 * command mode through the status line.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules of the satellites under fire: shields, disabled satellites and what a hit does to command mode.
/// </summary>
public class SatelliteTests
{
    [Fact]
    public void ShieldStopsMissilesAndPowerShots()
    {
        NewGame();
        Type("1", "Up", "Right", "Down", "Left", "Space");
        Launch(Spawner().missile, Satellite(1).transform.position * 1.7f);
        Type("wait 0.3");
        Launch(Spawner().powerShot, Satellite(1).transform.position * 1.7f);
        // Both shots are gone, yet the shield remains and satellite 1 stays ok.
        Type("wait 0.5");

        Assert.Equal("0", Field("missiles"));
        Assert.Equal("0", Field("powershots"));
        Assert.Equal("1", Field("shields"));
        Assert.StartsWith("ok,", Field("sat1"));
    }

    [Fact]
    public void MissilePassesADisabledSatelliteAndEndsOnEarthWithoutHarm()
    {
        NewGame();
        Type("wait 0.1");
        Satellite(1).GetComponent<SatelliteAbilities>().Disable();
        Launch(Spawner().missile, Satellite(1).transform.position * 1.3f);

        // At 0.3 seconds the missile has passed the disabled satellite. By 0.6 it is gone and
        // Earth still has 10.
        Type("wait 0.3");
        Assert.Equal("1", Field("missiles"));
        Type("wait 0.3");
        Assert.Equal("0", Field("missiles"));
        Assert.Equal("10", Field("earth"));
    }

    [Fact]
    public void PowerShotDisablesTheCommandedSatelliteWhichCannotBeChosenAgain()
    {
        NewGame();
        Type("1");
        Launch(Spawner().powerShot, Satellite(1).transform.position * 1.4f);
        Type("wait 0.3");
        Assert.StartsWith("disabled,", Field("sat1"));
        Assert.Equal("Active", Field("network"));
        Assert.Equal("hidden", Field("prompt"));
        Assert.Equal("0", Field("powershots"));

        // A disabled satellite refuses both key 1 and its button, whose state stays disabled.
        Type("1");
        Assert.Equal("Active", Field("network"));
        Type("pointer click Satellite1Button");
        Assert.Equal("Active", Field("network"));
        Assert.Equal("disabled", Field("button1"));
    }
}
