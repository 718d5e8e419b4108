// The host example as a player meets it: boot, the main menu, Play and the level-select map,
// all through typed lines.
using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void TypedSessionBootsToTheMenuAndPlaysIntoTheMap()
	{
		Play.Boot();
		string sOut = Play.Type("frames 5", "look");
		Assert.StartsWith("scene 12", sOut);
		Assert.Contains("PlayWord at (3.5, 3, 0) Play lit", sOut);

		sOut = Play.Type("frames 80", "tap Jump", "frames 120");
		// Jump on the lit Play word loads scene 1, the map.
		Assert.Contains("load 1", sOut);
		Assert.Contains("scene 1, time", sOut);
		Assert.Contains("  Level0 at (-7, -3, 0) Level0", Play.Type("look"));
	}

	[Fact]
	public void UnreadableLinesSayWhyAndTheHostGoesOn()
	{
		Play.Boot();
		// Each unreadable line is echoed after "cannot read: " with nothing else printed, and the
		// frames typed next still run.
		Assert.Equal("cannot read: frames x\n", Play.Type("frames x"));
		Assert.Equal("cannot read: jump\n", Play.Type("jump"));
		Assert.Equal("cannot read: axis Horizontal\n", Play.Type("axis Horizontal"));
		Assert.StartsWith("scene 12", Play.Type("frames 1"));
	}
}
