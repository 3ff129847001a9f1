/*
 * Checks the story scenes: timed dialogues, walking Jernej with the arrows, signs reached on foot,
 * signposts, the paused dialogue and ending videos, and the last scene's buttons. Each test opens
 * one build index, drives it with clicks, waits, walks and taps, and then checks the screen and
 * the next build index. Where it opens with hearts and a play flag, it also checks that
 * PlayerPrefs still holds them after the scene changes.
 */
using System;
using UnityEngine;
using Xunit;

public class StoryTests : Playing
{
    [Theory]
    [InlineData(5, 3, "gumb", "Mama")]
    [InlineData(9, 2.5, "zamenjavaScene", "Pek")]
    [InlineData(15, 2.5, "zamenjavaScene", "Knjigarnar")]
    [InlineData(18, 1.5, "zamenjavaScene", "Knjigarnar")]
    [InlineData(19, 1.5, "zamenjavaScene", "Knjigarnar")]
    public void DialogueShowsItsLinesOneByOneThenTheWayOn(int scene, double delay, string next, string speaker)
    {
        // The host has run 1.1 s when the scene is first shown.
        Open(scene, "7", "drugic");
        // Invariant keeps the decimal point a dot in any culture. With 1.1 s already run, a delay
        // of 3 waits 1.8 s to reach 2.9 s, just short of the delay, so neither the dialogue nor
        // its button shows yet. The later 0.2 s wait passes it.
        Do(FormattableString.Invariant($"wait {delay - 1.2}"));
        Assert.Null(Seen("pogovor"));
        Assert.Null(Seen("naprej"));
        Do("wait 0.2", "click pogovor");
        Assert.Equal(speaker, Text("nameText"));
        Assert.EndsWith("1. vrstica.", Text("dialogueText"));
        Do("click naprej");
        Assert.Equal("Jernej", Text("nameText"));
        Do("click naprej");
        Assert.EndsWith("3. vrstica.", Text("dialogueText"));
        // The way-on button stays hidden until the third line has been clicked through.
        Assert.Null(Seen(next));
        Do("click naprej");
        Assert.Null(Seen("pogovor"));
        Do("click " + next);
        Assert.Equal(scene + 1, Scene);
        Assert.Equal("7", PlayerPrefs.GetString("skupneTocke"));
        Assert.Equal("drugic", PlayerPrefs.GetString("katericIgram"));
    }

    [Fact]
    public void ArrowsWalkJernej()
    {
        Open(6);
        // Frames are stepped by hand so the animator flag can be read after exactly one frame with
        // the key held.
        Input.SetKey("right", true);
        PlayerLoop.Step();
        Assert.EndsWith("isWalkRight", Seen("Jernej"));
        Input.SetKey("right", false);
        Input.SetKey("left", true);
        PlayerLoop.Step();
        Input.SetKey("left", false);
        Assert.DoesNotContain("isWalkRight", Seen("Jernej"));
        Assert.EndsWith("isWalkLeft", Seen("Jernej"));
        Do("walk right 1");
        Assert.Equal("Jernej, at (4, 0)", Seen("Jernej"));
    }

    [Theory]
    [InlineData(6, "PredHisoNextScene", "smerokaz_kov", "smerokaz_kov_obroba")]
    [InlineData(8, "pekarna_obroba", null, "pekarna_obroba")]
    [InlineData(12, "DrugicPredPekarno", "smerokaz_kov", "smerokaz_kov_obroba")]
    [InlineData(14, "PredKnjigarno", "knjigarna_objekt_zunanjost", "knjigarna_objekt_zunanjost_obroba")]
    [InlineData(21, "ChangeSprite", "crossroads", "crossroads_2")]
    public void WalkingIntoTheSignOutlinesItAndOnlyThereSpaceGoesOn(int scene, string sign, string outside, string inside)
    {
        Open(scene, "4", "prvic");
        // Space pressed away from the sign leaves the scene as it is.
        Do("key space");
        Assert.Equal(scene, Scene);
        Do("walk right 1");
        // The sprite name is the text before the first comma. For scene 8, a null outside value
        // means the sign is no longer shown at all once Jernej walks two more steps past it.
        Assert.Equal(inside, Seen(sign)?.Split(',')[0]);
        Do("walk right 2", "key space");
        Assert.Equal(outside, Seen(sign)?.Split(',')[0]);
        Assert.Equal(scene, Scene);
        Do("walk left 2", "key space");
        Assert.Equal(scene + 1, Scene);
        Assert.Equal("4", PlayerPrefs.GetString("skupneTocke"));
        Assert.Equal("prvic", PlayerPrefs.GetString("katericIgram"));
    }

    [Theory]
    [InlineData(7, "napis_gasilski_dom", "napacniNapisGasilskiDom", "napis_pekarna")]
    [InlineData(13, "napis_pekarna", "napacniNapisPekarna", "napis_knjigarna")]
    public void WrongSignpostSaysSoAndTheRightOneLeadsOn(int scene, string wrong, string message, string right)
    {
        Open(scene, "5");
        Assert.Null(Seen(message));
        Do("tap " + wrong);
        Assert.NotNull(Seen(message));
        Assert.Equal(scene, Scene);
        Do("tap " + right);
        Assert.Equal(scene + 1, Scene);
        Assert.Equal("5", PlayerPrefs.GetString("skupneTocke"));
    }

    [Fact]
    public void DialogueVideoPausesAfterEachOfItsSixteenPartsThenLeadsToThePhone()
    {
        Open(21, kateric: "prvic");
        Assert.Null(Seen("preskoci"));
        // Fifteen parts each end paused with pausePlay shown. The sixteenth part ends without it
        // and offers zamenjajSceno instead.
        for (int part = 1; part < 16; part++)
        {
            Assert.Null(Seen("pausePlay"));
            Do("wait 10");
            Assert.Null(Seen("zamenjajSceno"));
            Do("click pausePlay");
        }
        Do("wait 10");
        Assert.Null(Seen("pausePlay"));
        Do("click zamenjajSceno");
        Assert.Equal(22, Scene);

        Open(21, kateric: "drugic");
        Do("click preskoci");
        Assert.Equal(22, Scene);
    }

    [Theory]
    [InlineData(23)]
    [InlineData(24)]
    [InlineData(25)]
    public void EndingPlaysInNinePartsThenLeadsToTheEnd(int scene)
    {
        Open(scene);
        // Eight paused parts plus the last one make nine.
        for (int part = 1; part < 9; part++)
        {
            Do("wait 8");
            Assert.Null(Seen("zamenjajSceno"));
            Do("click pausePlay");
        }
        Do("wait 8");
        Assert.Null(Seen("pausePlay"));
        Do("click zamenjajSceno");
        Assert.Equal(26, Scene);
    }

    [Fact]
    public void PlayingAgainSkipsTheTutorialAndTheEndQuits()
    {
        // The skip button is offered after play again even though the flag carried in says first
        // play.
        Open(26, "12", "prvic");
        Do("click PlayAgainButton");
        Assert.Equal(4, Scene);
        Assert.NotNull(Seen("preskoci"));

        Open(26);
        Do("click konec");
        Assert.True(game.ended);
    }
}
