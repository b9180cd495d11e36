/*
 * Checks the score box, achievements, atlas and terrace. Each of the first three builds its script
 * in a fresh SceneTest scene, runs Awake and Start, then sets GameManager values between Update
 * frames and reads back pixels, printed lines or UVs. Terrace needs no scene and is called
 * directly.
 */
using System;
using LibNoise.Unity.Operator;
using UnityEngine;
using Xunit;

public class ScoreBoxTests : SceneTest
{
    [Fact]
    public void ScoreBoxDrawsTheLowestDigitsAndKeepsThemForMinusOne()
    {
        GUIScript gui = Program.Element(root, "Score", new Texture2D(64, 32), Vector2.zero);
        LongNumberBox box = gui.gameObject.AddComponent<LongNumberBox>();
        // A shown digit is checked by comparing the 16x32 block at column q * 16 with the strip
        // band at rows (9 - d) * 32.
        Texture2D strip = box.scoreTexture = Program.DigitStrip();
        box.digitSize = new Vector2(16, 32);
        box.variable = "Score";
        GameManager.GameSettings["Score"] = 12345;
        Start();
        Action<int[]> shows = digits =>
        {
            for (int q = 0; q < digits.Length; q++)
                Assert.Equal(strip.GetPixels(0, (9 - digits[q]) * 32, 16, 32), gui.texture.GetPixels(q * 16, 0, 16, 32));
        };
        // 12345 in four 16-pixel slots (64 / 16) keeps its lowest four digits: 2 3 4 5.
        shows(new[] { 2, 3, 4, 5 });

        GameManager.GameSettings["Score"] = -1;
        Frame();
        // A value of -1 is expected to leave the drawn digits as they were.
        shows(new[] { 2, 3, 4, 5 });

        GameManager.GameSettings["Score"] = 7;
        Frame();
        // Fewer digits than slots are padded with leading zeros: 7 shows as 0 0 0 7.
        shows(new[] { 0, 0, 0, 7 });
    }
}

public class AchievementsTests : SceneTest
{
    public AchievementsTests()
    {
        Program.Child(root, "Achievements").AddComponent<AchievementsControl>();
        Start();
    }

    [Fact]
    public void StateReachedReportsItsAchievementOnce()
    {
        GameManager.GameState = GameStates.Game;
        Frame();
        // A second frame in the same state prints nothing more, so each state's achievement is
        // reported only once.
        Frame();
        GameManager.GameState = GameStates.Credits;
        Frame();
        Frame();
        Assert.Equal(new[] { "Achievement reported: StartGame3 100", "Achievement reported: SeeCredits1 100" }, Printed());
    }

    [Fact]
    public void ScoreTimerAndShotsReportEachThresholdReached()
    {
        GameManager.Score = 3000;
        GameManager.Timer = 130;
        GameManager.ShotCount = 120;
        Frame();
        // The achievement name is the third space-separated word of "Achievement reported: name
        // progress". 3000 points passes 10, 500, 1000 and 2500, 130 seconds passes 60 and 120, and
        // 120 shots passes 100, all in one frame.
        Assert.Equal(new[] { "Points010", "Points0500", "Points01000", "Points02500", "Time060", "Time0120", "Shot0100" },
            Printed().ConvertAll(line => line.Split(' ')[2]));
    }
}

public class AtlasTests : SceneTest
{
    [Fact]
    public void AtlasHoldsEachTextureWhereItsQuadsUVsPoint()
    {
        GameObject atlasObject = Program.Child(root, "Atlas");
        GUIoptimize atlas = atlasObject.AddComponent<GUIoptimize>();
        atlas.newMaterial = new Material(Shader.Find("Unlit/Transparent"));
        Texture2D[] textures = { new Texture2D(64, 64), new Texture2D(32, 16) };
        textures[0].SetPixels(0, 0, 64, 64, Array.ConvertAll(new Color[64 * 64], c => new Color(1, 0, 0, 1)));
        textures[1].SetPixels(0, 0, 32, 16, Array.ConvertAll(new Color[32 * 16], c => new Color(0, 1, 0, 1)));
        Mesh[] meshes = { Program.Quad(atlasObject, "Quad0", textures[0]), Program.Quad(atlasObject, "Quad1", textures[1]) };
        Start();

        Assert.Same(atlas.packedTexture, atlas.newMaterial.mainTexture);
        for (int q = 0; q < 2; q++)
        {
            Assert.Same(atlas.newMaterial, atlasObject.GetComponentsInChildren<MeshRenderer>()[q].material);
            Vector2 min = meshes[q].uv[0], max = meshes[q].uv[3];
            // The factor 1024 takes the atlas to be 1024 pixels each way, so a UV span times 1024
            // gives the texture's size: 64 by 64 for Quad0 and 32 by 16 for Quad1.
            Assert.Equal(textures[q].width, (max.x - min.x) * 1024, 3);
            Assert.Equal(textures[q].height, (max.y - min.y) * 1024, 3);
            // The red and green blocks must sit at each quad's lowest UV corner, so the packing
            // and the UVs agree.
            Assert.Equal(textures[q].GetPixels(0, 0, textures[q].width, textures[q].height),
                atlas.packedTexture.GetPixels((int)(min.x * 1024), (int)(min.y * 1024), textures[q].width, textures[q].height));
        }
        // Quad0's top-right corner lies left of or below Quad1's bottom-left corner, so the two do
        // not overlap.
        Assert.True(meshes[0].uv[3].x <= meshes[1].uv[0].x || meshes[0].uv[3].y <= meshes[1].uv[0].y);
    }
}

public class TerraceTests
{
    private readonly Terrace terrace = new Terrace(false, new Program.InputX());

    [Fact]
    public void TerraceEasesBetweenGeneratedPoints()
    {
        terrace.Generate(5);
        Assert.Equal(new[] { -1, -0.5, 0, 0.5, 1 }, terrace.ControlPoints);
        // 0.25 is halfway between the points 0 and 0.5. The expected 0.125 equals 0 + 0.5² × 0.5,
        // and the inverted 0.375 equals 0.5 + 0.5² × (0 - 0.5).
        Assert.Equal(0.125, terrace.GetValue(0.25, 0, 0), 9);
        terrace.IsInverted = true;
        Assert.Equal(0.375, terrace.GetValue(0.25, 0, 0), 9);
    }

    [Fact]
    public void InputOutsideThePointsGivesTheEndPoint()
    {
        terrace.Generate(5);
        Assert.Equal(-1, terrace.GetValue(-1.5, 0, 0));
        // Input exactly on the last point also gives the end value.
        Assert.Equal(1, terrace.GetValue(1, 0, 0));
        Assert.Equal(1, terrace.GetValue(1.5, 0, 0));
    }

    [Fact]
    public void AddKeepsPointsUniqueAndSortedAndGenerateReplacesThem()
    {
        terrace.Add(0.5);
        terrace.Add(-0.5);
        terrace.Add(0.5);
        // The second 0.5 is dropped, and -0.5 goes first though added later.
        Assert.Equal(new[] { -0.5, 0.5 }, terrace.ControlPoints);
        terrace.Generate(3);
        Assert.Equal(new[] { -1.0, 0, 1 }, terrace.ControlPoints);
        // Fewer than two points is rejected with ArgumentException.
        Assert.Throws<ArgumentException>(() => terrace.Generate(1));
    }
}
