/*
 * Checks startup: after a short wait the intro movie has played and Main_menu is loaded, and a
 * Skip press loads Main_menu at once and logs the skip.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void J01_IntroMoviePlaysThenMenuLoads ()
	{
		Begin ("wait 0.1");
		Assert.Contains ("PlayFullScreenMovie: intro.mp4", Out);
		Assert.Equal ("Main_menu", Engine.Scene);
	}

	[Fact]
	public void J02_SkipLoadsMenuAtOnce ()
	{
		Begin ("press Skip LoadCustomScene Main_menu");
		Assert.Equal ("Main_menu", Engine.Scene);
		Assert.Contains ("Flurry: logEvent Intro skipped", Out);
	}
}
