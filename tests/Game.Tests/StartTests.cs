/*
 * Booting a run must end in the Menu scene with the sound and ad singletons already created.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroRunsDontDestroyOnLoadWhichAsksForTheMenu()
    {
        using (Run run = new Run())
        {
            Assert.Equal("Menu", Engine.CurrentScene);
            Assert.NotNull(SoundManager.Instance);
            Assert.NotNull(BannerAndInterstital.Instance);
        }
    }
}
