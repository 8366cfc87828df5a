using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void WelcomeStateExitLoadsMainMenu()
    {
        new AfterWelcome().OnStateExit(new GameObject().AddComponent<Animator>(), default, 0);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
