/*
 * Drives the menu scenes through Playing's commands and checks by build index where each click
 * leads. It covers the menu's three buttons, the first-or-second-play choice stored in
 * "katericIgram", the tutorial's way on after its video, and quitting on escape.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Playing
{
    [Fact]
    public void MenuOpensTheDescriptionTheInstructionsAndThePlay()
    {
        Open(0);
        Do("click opis");
        Assert.Equal(1, Scene);
        Do("click BackButton", "click navodilo");
        Assert.Equal(2, Scene);
        Do("click BackButton");
        Assert.Equal(0, Scene);
        Do("click igraj");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void OnlyASecondPlayCanSkipTheTutorial()
    {
        Open(3);
        Do("click prvic");
        Assert.Equal(4, Scene);
        Assert.Equal("prvic", PlayerPrefs.GetString("katericIgram"));
        Assert.Null(Seen("preskoci"));

        Open(3);
        Do("click drugic", "click preskoci");
        Assert.Equal("drugic", PlayerPrefs.GetString("katericIgram"));
        Assert.Equal(5, Scene);
    }

    [Fact]
    public void TutorialOffersToGoOnOnlyWhenItsVideoHasEnded()
    {
        Open(4, kateric: "prvic");
        // After 27 s the button is still hidden, so a click only logs a refusal and leaves the
        // screen unchanged. Three seconds more reveal it.
        Do("wait 27");
        string screen = game.Screen();
        Do("click zamenjajSceno");
        Assert.Contains("refused: zamenjajSceno is hidden", log.ToString());
        Assert.Equal(screen, game.Screen());

        Do("wait 3", "click zamenjajSceno");
        Assert.Equal(5, Scene);
    }

    [Fact]
    public void EscapeQuits()
    {
        Open(0);
        Do("key escape");
        Assert.True(game.ended);
    }
}
