/*
 * Checks the GUI element creator scene: where its preview is drawn on the 1280 by 720 screen, and
 * the text that Get Code puts in a TextArea as fields are changed with Engine.Set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The GUI element creator: a preview placed by divisors, and the code to paste.</summary>
public class CreatorTests
{
    private static string Code()
    {
        World.Click("Button", "Get Code");
        Engine.Frames(1);
        return World.Drawn("TextArea", null).text;
    }

    [Fact]
    public void CreatorPreviewsTheElementAndGetCodeShowsItsCode()
    {
        World.Load("guiElementCreator");
        GuiElement preview = World.Drawn("Button", "Button Text");
        // Divisors 4, 4, 2 and 10 on 1280 by 720 give 320, 180, 640 and 72.
        Assert.Equal(new Rect(320f, 180f, 640f, 72f), preview.rect);
        Assert.Equal("if(GUI.Button(new Rect(sw/4f,sh/4f,sw/2f,sh/10f),\"Button Text\")) {}", Code());
    }

    [Fact]
    public void CodeFollowsTheElementTypeAndTheWindowScreen()
    {
        World.Load("guiElementCreator");
        Engine.Set("guiElementCreator", "ElementType", "hSlider");
        Engine.Frames(1);
        Assert.Equal("private float zenmeno;\n \nzenmeno = GUI.HorizontalSlider(new Rect(sw/4f,sh/4f,sw/2f,sh/10f), zenmeno, 0, 100);", Code());
        Engine.Set("guiElementCreator", "isWindowScreen", "true");
        Engine.Set("guiElementCreator", "windowSize", "4 4 2 2");
        Engine.Frames(2);
        Assert.EndsWith("void window(int winID) {\nzenmeno = GUI.HorizontalSlider(new Rect(ww/4f,wh/4f,ww/2f,wh/10f), zenmeno, 0, 100);\n}", World.Drawn("TextArea", null).text);
        // The window 4 4 2 2 sits at 320, 180 and is 640 by 360, so the slider lands at 320 + 160
        // and 180 + 90, 320 by 36.
        Assert.Equal(new Rect(480f, 270f, 320f, 36f), Engine.Drawn.Single(e => e.kind == "HorizontalSlider").rect);
    }
}
