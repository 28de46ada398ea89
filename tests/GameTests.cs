using UnityEngine;
using Xunit;

// the scripts keep statics: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void JoystickLayoutFallsBackToStandardWhenNothingWasSaved()
	{
		PlayerPrefs.DeleteAll();
		Screen.height = 500;
		JoystickPosition jp = new JoystickPosition();
		jp.Load();
		Assert.Equal(0.3f, jp.A);
		Assert.Equal(125f, jp.X);
		Assert.Equal(100f, jp.W);
	}
}
