/*
 * Checks that the start screen shows the new-game button but no in-game function UI.
 */
using Xunit;

public class StartTest : SceneTest
{
    [Fact]
    public void StartShowsTheMainMenu()
    {
        string screen = Screen;
        Assert.Contains("Game/mainUI/newGameBtn/Text: 新的人生", screen);
        Assert.DoesNotContain("Game/funcUI", screen);
    }
}
