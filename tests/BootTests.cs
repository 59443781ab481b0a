using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void J01_SplashCountsDotsUntilTheMenuOpens()
    {
        Server(("getWelcomeData", "null"));
        Boot();
        TextMesh dots = Object.FindObjectOfType<TextMesh>();
        GameObject label = Object.FindObjectOfType<Loading>().loadingTxt;
        Assert.Equal("Loading.", dots.text);
        Assert.False(label.activeSelf);
        Engine.Run(1f);
        Assert.Contains("PlayFullScreenMovie BribeviaLogoAnimated.mp4", Log);
        Assert.Equal("Loading..", dots.text);
        Assert.True(label.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal("Loading...", dots.text);
        Engine.Run(0.5f);
        Assert.Equal("Loading.", dots.text);
        Assert.Contains("Cloud Games Error..!", Log);
        Engine.Run(12.9f);
        Assert.Equal("Boot", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.False(label.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void J01_WithoutServerTheMenuOpensAtOnce()
    {
        Boot();
        Engine.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Contains("Network Connection Error!", Log);
    }
}
