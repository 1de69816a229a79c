using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void SplashOpensTheMainMenuAfterFiveSecondsAndTheMusicLivesOn () {
		Load ("splash");
		Engine.Play (4.9f);
		Assert.Equal ("splash", Scene ());
		Engine.Play (0.2f);
		Assert.Equal ("mainmenue", Scene ());
		Assert.True (Shows ("music"));
		NoErrors ();
	}
}
