/*
 * Times a launch from the loader: the spinner shows until between 1 and 1.1 seconds, then the ads
 * server, then the menu.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : Launch
{
	[Fact]
	public void LoaderLoadsTheGameAndTheMenuFollows()
	{
		Start();
		Assert.NotNull(Find("Spinner"));
		Do("wait 1");
		Assert.NotNull(Find("Spinner"));
		Do("wait 0.1");
		Assert.Null(Find("Spinner"));
		Assert.NotNull(Find("AdsServer"));
		Assert.Same(Find("AdsServer").GetComponent<AdsServer>(), Global.adsServer);
		Assert.Null(Find("PlayButton"));
		Do("wait 0.5");
		Assert.NotNull(Find("PlayButton"));
	}
}
