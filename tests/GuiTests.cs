/*
 * Checks GUIScript layout, mouse events and texture swapping, and Menu grouping, in a fresh
 * 1024x768 SceneTest scene. Each test makes elements with Program.Element and sets their fields
 * before Start, which lays them out. It then reads the transform's scale and position and the
 * mouse rectangle, or sets Input, runs frames and records callbacks. Expected numbers are worked
 * from the screen and texture sizes, with rectangles in pixels from the top left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LayoutTests : SceneTest
{
    [Fact]
    public void CentredElementIsSizedAndPlacedFromItsTexture()
    {
        GUIScript gui = Program.Element(root, "Box", new Texture2D(128, 64), new Vector2(100, 50));
        gui.depth = 2;
        Start();
        // A 10-unit quad at 38.4 pixels a unit spans 384 pixels at scale 1, so 128 by 64 pixels
        // needs 128/384 = 0.333 by 64/384 = 0.167.
        Assert.Equal(0.333, gui.transform.localScale.x, 3);
        Assert.Equal(0.167, gui.transform.localScale.y, 3);
        // Position (100, 50) in pixels, divided by 38.4, gives 2.604 and 1.302 units, both
        // negated.
        Assert.Equal(-2.604, gui.transform.localPosition.x, 3);
        Assert.Equal(-1.302, gui.transform.localPosition.y, 3);
        Assert.Equal(-8, gui.transform.localPosition.z);
        // The rectangle is (512 - 100 - 64, 384 + 50 - 32) = (348, 402): x moves left and y moves
        // down from the centre.
        Assert.Equal(new Rect(348, 402, 128, 64), gui.rectangle);
    }

    [Fact]
    public void FixedSizeElementIsSizedFromFixedSize()
    {
        GUIScript gui = Program.Element(root, "Box", new Texture2D(128, 64), Vector2.zero);
        gui.snapTextureSize = false;
        gui.fixedSize = new Vector2(96, 48);
        Start();
        // With snapTextureSize off, the size comes from fixedSize: 96/384 = 0.25, and the
        // rectangle is (512 - 48, 384 - 24) = (464, 360).
        Assert.Equal(0.25, gui.transform.localScale.x, 3);
        Assert.Equal(0.125, gui.transform.localScale.y, 3);
        Assert.Equal(new Rect(464, 360, 96, 48), gui.rectangle);
    }

    [Theory]
    [InlineData(false, false, 100, 50)]
    [InlineData(true, true, 796, 654)]
    public void UncentredElementIsDrawnAndHitFromItsEdges(bool right, bool bottom, float x, float y)
    {
        GUIScript gui = Program.Element(root, "Box", new Texture2D(128, 64), new Vector2(100, 50));
        gui.CenterWidth = gui.CenterHeight = false;
        gui.SnapToRight = right;
        gui.SnapToBottom = bottom;
        Start();
        AssertDrawnAndHitAt(new Rect(x, y, 128, 64), gui);
    }

    [Theory]
    [InlineData(true, 174, 201)]
    [InlineData(false, 398, 327)]
    public void IpadScaleDownScalesTheLayoutFromStart(bool centred, float x, float y)
    {
        // At 512x384 the scale-down halves both size and position, to 64x32 and (50, 25). Centred
        // gives 256 - 50 - 32 = 174 and 192 + 25 - 16 = 201; snapped right and bottom gives 512 -
        // 50 - 64 = 398 and 384 - 25 - 32 = 327.
        Screen.width = 512;
        Screen.height = 384;
        GUIScript gui = Program.Element(root, "Box", new Texture2D(128, 64), new Vector2(100, 50));
        gui.sclaeIpadDown = true;
        gui.CenterWidth = gui.CenterHeight = centred;
        gui.SnapToRight = gui.SnapToBottom = !centred;
        Start();
        AssertDrawnAndHitAt(new Rect(x, y, 64, 32), gui);
    }

    // Where the quad is drawn, in the mouse rectangle's top-left pixels: the screen height is 20
    // world units around the centre, and the quad is 10 units across at a scale of 1.
    private static void AssertDrawnAndHitAt(Rect expected, GUIScript gui)
    {
        // The screen height spans 20 units, so 768/20 = 38.4 pixels a unit; p.x - 5 s.x is the
        // quad's left edge in units.
        float unit = Screen.height / 20f;
        Vector3 p = gui.transform.localPosition, s = gui.transform.localScale;
        // The top edge, at p.y + 5 s.y units above the centre, is turned into pixels measured down
        // from the top.
        Rect drawn = new Rect(Screen.width / 2f + (p.x - 5 * s.x) * unit, Screen.height / 2f - (p.y + 5 * s.y) * unit, 10 * s.x * unit, 10 * s.y * unit);
        foreach (Rect r in new[] { drawn, gui.rectangle })
            Assert.Equal(new[] { expected.x, expected.y, expected.width, expected.height }, new[] { r.x, r.y, r.width, r.height }, (a, b) => Math.Abs(a - b) < 0.01);
    }
}

public class MouseTests : SceneTest
{
    private readonly List<string> events = new List<string>();

    private GUIScript Button(string name)
    {
        // The rectangle is (448, 452, 128, 64) from the top left: the mouse at y 284 from the bottom is inside.
        GUIScript gui = Program.Element(root, name, new Texture2D(128, 64), new Vector2(0, 100));
        gui.onMouseOver = o => events.Add(o.name + " over");
        gui.onMouseDown = o => events.Add(o.name + " down");
        gui.onMouseClick = o => events.Add(o.name + " click");
        gui.onMouseUp = o => events.Add(o.name + " up");
        gui.onMouseOut = o => events.Add(o.name + " out");
        return gui;
    }

    [Fact]
    public void ClickFiresTheEventsOnceEachAndPlaysTheClickSound()
    {
        Button("B");
        Start();
        // 284 pixels from the bottom is 768 - 284 = 484 from the top, inside the button's rows
        // 452..516.
        Input.mousePosition = new Vector3(512, 284, 0);
        Frame(down: true, held: true);
        Frame(held: true);
        Frame(up: true);
        Input.mousePosition = new Vector3(512, 384, 0);
        Frame();
        Frame();
        // The click fires on the press frame, ahead of down and over. Down repeats while the
        // button is held, up comes with over on release, and out fires once after leaving; the
        // fifth frame adds nothing.
        Assert.Equal(new[] { "B click", "B down", "B over", "B down", "B over", "B up", "B over", "B out" }, events);
        // The sound plays once, with the click.
        Assert.Equal(new[] { "Sound played: MouseClick" }, Printed());
    }

    [Fact]
    public void HiddenOrInactiveElementIgnoresTheMouse()
    {
        Button("Hidden").StartVisible = false;
        Button("Inactive").Active = false;
        Start();
        Input.mousePosition = new Vector3(512, 284, 0);
        Frame(down: true, held: true);
        // Neither StartVisible = false nor Active = false lets the press fire a callback or the
        // click sound.
        Assert.Empty(events);
        Assert.Empty(Printed());
    }
}

public class TextureSwapTests : SceneTest
{
    [Fact]
    public void SetSourceGivesANewMaterialAndLaysOutAgain()
    {
        GUIScript gui = Program.Element(root, "Box", new Texture2D(128, 64), Vector2.zero);
        Start();
        Texture2D bigger = new Texture2D(256, 128);
        // SetSource swaps in a new Unlit/Transparent material holding the new texture and lays out
        // again: 256/384 = 0.667, and the rectangle becomes (512 - 128, 384 - 64) = (384, 320).
        gui.SetSource(bigger);
        Material material = gui.renderer.sharedMaterial;
        Assert.Equal("Unlit/Transparent", material.shader.name);
        Assert.Same(bigger, material.mainTexture);
        Assert.Equal(0.667, gui.transform.localScale.x, 3);
        Assert.Equal(new Rect(384, 320, 256, 128), gui.rectangle);
        // UpdateTexture after SetSource keeps the same material rather than making another.
        gui.UpdateTexture();
        Assert.Same(material, gui.renderer.sharedMaterial);
    }
}

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuShowsHidesAndStopsTheElementsInItsReach()
    {
        GameObject menuObject = Program.Child(root, "Menu");
        Menu menu = menuObject.AddComponent<Menu>();
        GUIScript inside = Program.Element(menuObject, "Inside", new Texture2D(128, 64), new Vector2(0, 100));
        GUIScript outside = Program.Element(root, "Outside", new Texture2D(128, 64), Vector2.zero);
        int clicks = 0;
        inside.onMouseClick = o => clicks++;
        Start();

        // SetVisible reaches only elements under the menu object; Outside, under the root, stays
        // enabled.
        menu.SetVisible(false);
        Assert.False(inside.renderer.enabled);
        Assert.True(outside.renderer.enabled);

        menu.SetVisible(true);
        // An inactive menu stops its elements' clicks even while they are visible.
        menu.SetActive(false);
        Input.mousePosition = new Vector3(512, 284, 0);
        Frame(down: true, held: true);
        Assert.Equal(0, clicks);

        // Add brings an element from outside the menu's object into its reach.
        menu.Add(outside);
        menu.SetVisible(false);
        Assert.False(outside.renderer.enabled);
    }

    [Fact]
    public void AddBeforeStartPutsTheElementInReach()
    {
        Menu menu = Program.Child(root, "Menu").AddComponent<Menu>();
        GUIScript gui = Program.Element(root, "Box", new Texture2D(128, 64), Vector2.zero);
        // An element added before Start is still in reach afterwards.
        menu.Add(gui);
        menu.SetVisible(false);
        Assert.False(gui.renderer.enabled);
    }
}
