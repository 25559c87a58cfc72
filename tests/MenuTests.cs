using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashWaitsFiveSecondsThenTheMenuPlaysItsTheme()
    {
        Engine.Load(0);
        Play("wait 4.9");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play("wait 0.2");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Contains("Sound: MenuTheme (Music)", output.ToString());
    }
}
