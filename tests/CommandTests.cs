/*
 * Drives command mode through the player's typed lines. A number key or a button click puts a
 * satellite under command, arrows fill eight slots, and Space or the eighth arrow sends the code
 * while Escape drops it. Each test starts over with NewGame and checks status line fields, object
 * counts and a satellite's cooldown flag.
 */
using Xunit;
using static Play;

/// <summary>
/// The rules of commanding a satellite: choosing it, entering a code and what each code does.
/// </summary>
public class CommandTests
{
    [Fact]
    public void ClickOnAButtonPutsItsSatelliteUnderCommand()
    {
        NewGame();
        // A click on the second satellite's button should act just as a number key does.
        Type("pointer click Satellite2Button");

        Assert.Equal("Commanding", Field("network"));
        Assert.Equal("activated", Field("button2"));
        Assert.StartsWith("ok,selected,", Field("sat2"));
        Assert.Equal("shown", Field("prompt"));
    }

    [Fact]
    public void EscapeLeavesWithoutSending()
    {
        NewGame();
        Type("1", "Up", "Right", "Down", "Left", "Escape");

        Assert.Equal("Active", Field("network"));
        Assert.Equal("hidden", Field("prompt"));
        // Escape clears every slot, and the half-second wait shows that no shield comes of the
        // shield code typed before it.
        Assert.Equal("-,-,-,-,-,-,-,-", Field("slots"));
        Type("wait 0.5");
        Assert.Equal("0", Field("shields"));
    }

    [Fact]
    public void EighthArrowSendsAndAnUnknownCodeDoesNothing()
    {
        NewGame();
        Type("1", "Up", "Up", "Up", "Up", "Up", "Up", "Up");
        Assert.Equal("Commanding", Field("network"));
        Type("Up");
        Assert.Equal("Active", Field("network"));
        // The code is sent on the eighth arrow itself, so all eight slots still show it until the
        // prompt hides.
        Assert.Equal("up,up,up,up,up,up,up,up", Field("slots"));

        Type("wait 0.3");
        Assert.Equal("hidden", Field("prompt"));
        Assert.Equal("0", Field("shields"));
        Assert.Equal("0", Field("lasers"));
        // An unknown code makes nothing and leaves the satellite free of cooldown.
        Assert.False(Satellite(1).GetComponent<SatelliteAbilities>().Cooldown);
    }

    [Fact]
    public void LeftCodeAlsoGivesAShield()
    {
        NewGame();
        Type("3", "Left", "Left", "Left", "Left", "Space");

        Assert.Equal("1", Field("shields"));
        Assert.True(Satellite(3).GetComponent<SatelliteAbilities>().Cooldown);
    }

    [Fact]
    public void ShotgunFiresTwoBlastsOfThirtyFiveLasers()
    {
        NewGame();
        Type("2", "Left", "Down", "Right", "Up", "Up", "Up", "Space");
        Assert.Equal("35", Field("lasers"));

        // The second blast of 35 comes between 1.4 and 1.6 seconds after the first.
        Type("wait 1.4");
        Assert.Equal("35", Field("lasers"));
        Type("wait 0.2");
        Assert.Equal("70", Field("lasers"));
    }

    [Fact]
    public void ShotgunFiresNoBlastWhileTheSatelliteIsDisabled()
    {
        NewGame();
        Type("2", "Left", "Down", "Right", "Up", "Up", "Up", "Space");
        Satellite(2).GetComponent<SatelliteAbilities>().Disable();

        Type("wait 1.6");
        Assert.Equal("35", Field("lasers"));
    }
}
