/*
 * Tests board pieces directly on scene objects: corner triggers that look for a corner of another
 * group, sticky particles that pause under triangles, and the sprite merger's canvas. The corner
 * test needs one Engine.PlayFrame so trigger overlaps are found. The other tests send trigger
 * messages themselves or read the merger's result after a frame.
 */
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using Xunit;

public class BoardTests : SceneTest
{
    /// <summary>
    /// Makes a child of the triangle on the corner layer with a small trigger circle at the given
    /// point, so two corners placed at the same point overlap.
    /// </summary>
    static CornerTriggerScript Corner(GameObject triangle, float x, float y)
    {
        GameObject corner = At(triangle.name + "Corner", x, y, triangle);
        corner.layer = LayerMask.NameToLayer(Constants.CORNER_LAYER);
        corner.AddComponent<CircleCollider2D>().radius = 0.1f;
        return corner.AddComponent<CornerTriggerScript>();
    }

    [Fact]
    public void CornersConnectToOtherGroupsAndLoneTriangles()
    {
        new GameObject("GameplayTriangles");
        GameObject groupA = Holder("GroupA");
        GameObject groupB = Holder("GroupB");
        GameObject a1 = AddTriangle("A1", 0, 0, groupA);
        GameObject a2 = AddTriangle("A2", 1, 0, groupA);
        GameObject b1 = AddTriangle("B1", 0, 2, groupB);
        GameObject lone = AddTriangle("Lone", 2, 2);
        // Corners are paired by shared points: A1 with B1 from another holder, A1 with A2 in the
        // same holder, A2 with the loose triangle, and A1's last corner with nothing.
        CornerTriggerScript otherGroup = Corner(a1, 0.5f, 1f);
        Corner(b1, 0.5f, 1f);
        CornerTriggerScript sameGroup = Corner(a1, 0.5f, 0f);
        Corner(a2, 0.5f, 0f);
        CornerTriggerScript loneTriangle = Corner(a2, 1.5f, 1f);
        Corner(lone, 1.5f, 1f);
        CornerTriggerScript alone = Corner(a1, -0.5f, 0f);
        Engine.PlayFrame();

        Assert.True(otherGroup.IsConnected());
        Assert.False(sameGroup.IsConnected());
        Assert.True(loneTriangle.IsConnected());
        Assert.False(alone.IsConnected());
    }

    [Fact]
    public void StickyParticlesPauseWhileATriangleOverlaps()
    {
        GameObject sticky = new GameObject("Sticky");
        ParticleSystem particles = sticky.AddComponent<ParticleSystem>();
        sticky.AddComponent<StickyParticleScript>();
        GameObject triangle = new GameObject("Triangle") { layer = LayerMask.NameToLayer(Constants.TRIANGLE_LAYER) };
        GameObject corner = new GameObject("Corner") { layer = LayerMask.NameToLayer(Constants.CORNER_LAYER) };
        Collider2D triangleCollider = triangle.AddComponent<CircleCollider2D>();
        Collider2D cornerCollider = corner.AddComponent<CircleCollider2D>();

        // A corner-layer collider leaves emission on. Only the triangle-layer collider switches it
        // off, and only that collider's exit switches it back on.
        sticky.SendMessage("OnTriggerEnter2D", cornerCollider);
        Assert.True(particles.emission.enabled);
        sticky.SendMessage("OnTriggerEnter2D", triangleCollider);
        Assert.False(particles.emission.enabled);
        sticky.SendMessage("OnTriggerExit2D", cornerCollider);
        Assert.False(particles.emission.enabled);
        sticky.SendMessage("OnTriggerExit2D", triangleCollider);
        Assert.True(particles.emission.enabled);
    }

    [Fact]
    public void MergedSpriteDrawsUprightAndFlippedCells()
    {
        // Each pixel gets its own colour from its x and y, so any misplaced or flipped pixel fails
        // a compare.
        Texture2D texture = new Texture2D(4, 4);
        for (int y = 0; y < 4; y++)
            for (int x = 0; x < 4; x++)
                texture.SetPixel(x, y, new Color(x / 4f, y / 4f, 0, 1));
        foreach ((string name, int x, int y) in new[] { ("Triangle1", 0, 0), ("Triangle2", 1, 0), ("Triangle3", 2, 0), ("Triangle4", 1, 1) })
            At(name, x, y);
        SpriteRenderer merged = new GameObject("MergedSprite").AddComponent<SpriteRenderer>();
        new GameObject("Merger").AddComponent<Test_SpriteMerger>().triangleSprite = Sprite.Create(texture, new Rect(0, 0, 4, 4), new Vector2(0, 0), 100);

        string log = Log(Engine.PlayFrame);

        Texture2D canvas = merged.sprite.texture;
        Assert.Equal(16, canvas.width);
        // In rows 0 to 3, columns 4 to 7 must hold the texture upright, and columns 2 to 5 of rows
        // 4 to 7 must as well. Columns 0 and 1 must hold its first two columns upright, and
        // columns 2 and 3 those same columns flipped top to bottom.
        for (int y = 0; y < 4; y++)
        {
            for (int x = 0; x < 4; x++)
            {
                Assert.Equal(texture.GetPixel(x, y), canvas.GetPixel(x + 4, y));
                Assert.Equal(texture.GetPixel(x, y), canvas.GetPixel(x + 2, y + 4));
            }
            for (int x = 0; x < 2; x++)
            {
                Assert.Equal(texture.GetPixel(x, y), canvas.GetPixel(x, y));
                Assert.Equal(texture.GetPixel(x, 3 - y), canvas.GetPixel(x + 2, y));
            }
        }
        // The merger's last log line must end with this value.
        Assert.EndsWith("Full Encoded Positions = 71", log.Trim().Split('\n').Last());
    }
}
