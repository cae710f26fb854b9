using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroRunsDontDestroyOnLoadWhichAsksForTheMenu()
    {
        using (Run run = new Run())
        {
            Assert.Contains("Scene 'Menu' couldn't be loaded", run.Output);
            Assert.Contains("scene: Intro", run.Type("show"));
        }
    }
}
