/*
 * Tests each triangle action's UndoAction on the built gameplay scene. The constructor builds
 * level 1-1, plays a frame, and keeps the graph's cells list, so the asserts can read what undo
 * took from or put back on the graph. OnGraph seeds that list with the triangles' current
 * positions. Moves and mirror moves finish over later frames. Slides, warps, bombs, particles and
 * sticks are checked right after UndoAction.
 */
using System.Collections.Generic;
using Assets.Scripts.Gameplay;
using Assets.Scripts.Gameplay.TriangleScripts.Actions;
using UnityEngine;
using Xunit;

public class UndoTests : SceneTest
{
    readonly List<Vector2> cells;
    readonly TriangleController controller;

    public UndoTests()
    {
        GameplayScene.Build(1, 1);
        Engine.PlayFrame();
        cells = GameplayState.GPS.Graph.cells;
        controller = Object.FindObjectOfType<TriangleController>();
    }

    void OnGraph(params GameObject[] triangles)
    {
        foreach (GameObject triangle in triangles)
            GameplayController.GPC.AddTriangleToGraph(triangle.transform.position);
    }

    [Fact]
    public void MoveTurnsTheTriangleBackInALaterFrame()
    {
        GameObject triangle = AddTriangle("Triangle", 2, 0);
        OnGraph(triangle);
        int ends = 0;
        EventManager.RotateObjectEnd onEnd = () => ends++;
        EventManager.OnRotateObjectEnd += onEnd;

        // Undoes a move from (0,0) to (2,0) about the pivot at (1,0). The triangle counts as
        // active until the turn ends two frames later.
        new TriangleMoveAction(triangle, new Vector2(0, 0), new Vector2(2, 0), At("Pivot", 1, 0)).UndoAction();
        Assert.True(controller.TriangleActive);
        Engine.PlayFrame();
        Engine.PlayFrame();
        EventManager.OnRotateObjectEnd -= onEnd;

        Assert.False(controller.TriangleActive);
        Assert.Equal(1, ends);
        Assert.Equal(new Vector2(0, 0), (Vector2)triangle.transform.position);
        // The graph now holds only the old cell (0,0), and the cell at (2,0) is gone.
        Assert.Equal(new[] { new Vector2(0, 0) }, cells);
    }

    [Fact]
    public void GroupedMoveTurnsTheGroupAndPutsItBackOnTheGraphOnce()
    {
        GameObject holder = Holder("Holder");
        GameObject moved = AddTriangle("A", 2, 0, holder, Constants.TAG_ATTACHED_TRIANGLE);
        GameObject other = AddTriangle("B", 2, 1, holder, Constants.TAG_ATTACHED_TRIANGLE);
        OnGraph(moved, other);

        // The expected positions match a half turn about (1,0): A goes from (2,0) to (0,0), and B
        // goes from (2,1) to (2·1−2, 2·0−1) = (0,−1).
        new TriangleMoveAction(moved, new Vector2(0, 0), new Vector2(2, 0), At("Pivot", 1, 0)).UndoAction();
        // Both cells leave the graph at once and come back only when the turn ends.
        Assert.Empty(cells);
        Engine.PlayFrame();

        Assert.Equal(new Vector2(0, -1), (Vector2)other.transform.position);
        Assert.Equal(new[] { new Vector2(0, 0), new Vector2(0, -1) }, cells);
        // Raising RotateObjectEnd again on a cleared list shows that the group is put back on the
        // graph only once.
        cells.Clear();
        EventManager.RaiseEvent(EventManager.Events.RotateObjectEnd);
        Assert.Empty(cells);
    }

    [Fact]
    public void MirrorMoveTurnsBothTrianglesBack()
    {
        GameObject triangle = AddTriangle("Triangle", 1, -1);
        GameObject other = AddTriangle("Other", 5, -1);
        OnGraph(triangle, other);

        // Each triangle has its own stored position and pivot, and one frame brings both back. The
        // moved triangle must end with the mirror colour.
        new TriangleMirrorMoveAction(triangle, new Vector2(1, 1), At("Pivot", 0, 0), other, new Vector2(5, 1), At("OtherPivot", 6, 0)).UndoAction();
        Engine.PlayFrame();

        Assert.Equal(new Vector2(1, 1), (Vector2)triangle.transform.position);
        Assert.Equal(new Vector2(5, 1), (Vector2)other.transform.position);
        Assert.Equal(new[] { new Vector2(1, 1), new Vector2(5, 1) }, cells);
        Assert.Equal(Constants.Colors.Mirror, triangle.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void SlideMovesTheGroupBack()
    {
        GameObject holder = Holder("Holder");
        GameObject triangle = AddTriangle("A", 0, 0, holder, Constants.TAG_ATTACHED_TRIANGLE);
        GameObject other = AddTriangle("B", 1, 0, holder, Constants.TAG_ATTACHED_TRIANGLE);
        // The action is made with the holder at the origin. Moving the holder to (0,2) afterwards
        // is what the undo takes back, with no frame needed.
        TriangleSlideAction slide = new TriangleSlideAction(triangle);
        holder.transform.position = new Vector2(0, 2);
        OnGraph(triangle, other);

        slide.UndoAction();

        Assert.Equal(new Vector2(0, 0), (Vector2)holder.transform.position);
        Assert.Equal(new[] { new Vector2(0, 0), new Vector2(1, 0) }, cells);
    }

    [Fact]
    public void WarpGoesBackOneStep()
    {
        GameObject triangle = AddTriangle("Warp", 3, 0);
        WarpTriangleScript warp = triangle.AddComponent<WarpTriangleScript>();
        // Index 1 points at (3,0), where the triangle stands. Undo must step back to index 0,
        // (0,0), update the graph, and raise warp end with the triangle before returning.
        warp.warpPositions.AddRange(new[] { new Vector2(0, 0), new Vector2(3, 0), new Vector2(5, 2) });
        warp.warpIndex = 1;
        OnGraph(triangle);
        GameObject warped = null;
        EventManager.TriangleWarpEndAction onWarp = t => warped = t;
        EventManager.OnTriangleWarpEnd += onWarp;

        new TriangleWarpAction(triangle).UndoAction();
        EventManager.OnTriangleWarpEnd -= onWarp;

        Assert.Equal(new Vector2(0, 0), (Vector2)triangle.transform.position);
        Assert.Equal(new[] { new Vector2(0, 0) }, cells);
        Assert.Same(triangle, warped);
    }

    [Fact]
    public void MoveBombGetsAMoveBackAndAtZeroItsLook()
    {
        GameObject triangle = AddTriangle("Bomb", 0, 0, null, "MoveBomb");
        int bombLayer = triangle.layer = LayerMask.NameToLayer("MoveBomb");
        MoveBombTriangleScript bomb = triangle.AddComponent<MoveBombTriangleScript>();
        bomb.SpriteIndicatorContainer = new GameObject("Indicators");
        SpriteRenderer spriteRenderer = triangle.GetComponent<SpriteRenderer>();
        // The bomb sprite is set when the action is made and then replaced, so the asserts show
        // which sprite the undo puts back.
        Sprite bombSprite = spriteRenderer.sprite = new Sprite();
        TriangleMoveBombAction move = new TriangleMoveBombAction(triangle);
        Sprite normalSprite = spriteRenderer.sprite = new Sprite();

        // With moves left, undo only adds one back, from 2 to 3, and leaves the tag and sprite
        // alone.
        bomb.MovesRemaining = 2;
        move.UndoAction();
        Assert.Equal(3, bomb.MovesRemaining);
        Assert.Equal("MoveBomb", triangle.tag);
        Assert.Same(normalSprite, spriteRenderer.sprite);

        // At zero the bomb has the look of a normal triangle. Undo gives it 1 move and brings back
        // its tag, its layer, the sprite it had when the action was made, and its indicators.
        bomb.MovesRemaining = 0;
        bomb.SpriteIndicatorContainer.SetActive(false);
        triangle.tag = Constants.TAG_NORMAL_TRIANGLE;
        triangle.layer = LayerMask.NameToLayer(Constants.TRIANGLE_LAYER);
        move.UndoAction();
        Assert.Equal(1, bomb.MovesRemaining);
        Assert.Equal("MoveBomb", triangle.tag);
        Assert.Equal(bombLayer, triangle.layer);
        Assert.Same(bombSprite, spriteRenderer.sprite);
        Assert.True(bomb.SpriteIndicatorContainer.activeSelf);
    }

    [Fact]
    public void ParticlesComeBackAndATouchChangesNothing()
    {
        GameObject triangle = AddTriangle("Triangle", 0, 0);
        ParticleSystem particles = triangle.AddComponent<ParticleSystem>();
        ParticleSystem.EmissionModule emission = particles.emission;
        emission.enabled = false;

        // One undo brings emission back. A null system and a touch undo must neither throw nor
        // change the position or tag.
        new TriangleParticleAction(triangle, particles).UndoAction();
        new TriangleParticleAction(triangle, null).UndoAction();
        new TriangleTouchAction(triangle, true).UndoAction();

        Assert.True(particles.emission.enabled);
        Assert.Equal(new Vector2(0, 0), (Vector2)triangle.transform.position);
        Assert.Equal(Constants.TAG_NORMAL_TRIANGLE, triangle.tag);
    }

    [Fact]
    public void MirrorStickGivesTheMirrorBackThenSplitsTheGroup()
    {
        GameObject mirror = AddTriangle("Mirror", 1, 0, null, Constants.TAG_MIRROR_TRIANGLE);
        GameObject triangle = AddTriangle("A", 2, 0);
        GameObject mirrorInGroup = AddTriangle("M", 3, 0, null, Constants.TAG_MIRROR_TRIANGLE);
        mirrorInGroup.GetComponent<TriangleType>().type = Triangle.TRIANGLETYPES.Mirror;
        // The action is made while the loose mirror still has its mirror tag. Changing that tag
        // afterwards and grouping the other two copies what a mirror stick leaves behind.
        TriangleMirrorStickAction stick = new TriangleMirrorStickAction(triangle, mirrorInGroup, mirror);
        mirror.tag = Constants.TAG_NORMAL_TRIANGLE;
        GameObject holder = Stick(triangle, mirrorInGroup);

        // Undo must give the loose mirror its tag and colour back, give the grouped mirror its
        // mirror tag again, set the other triangle back to normal, and remove the holder.
        stick.UndoAction();

        Assert.Equal(Constants.TAG_MIRROR_TRIANGLE, mirror.tag);
        Assert.Equal(Constants.Colors.Mirror, mirror.GetComponent<SpriteRenderer>().color);
        Assert.Equal(Constants.TAG_MIRROR_TRIANGLE, mirrorInGroup.tag);
        Assert.Equal(Constants.TAG_NORMAL_TRIANGLE, triangle.tag);
        Assert.Null(GameObject.Find(holder.name));
    }

    [Fact]
    public void StickUndoGivesBackWhatTheTrianglesHadBeforeTheStick()
    {
        GameObject triangle = AddTriangle("A", 2, 0);
        int triangleLayer = triangle.layer = LayerMask.NameToLayer(Constants.TRIANGLE_LAYER);
        GameObject nested = Holder("Nested");
        GameObject inNested = AddTriangle("C", 4, 0, nested, Constants.TAG_ATTACHED_TRIANGLE);
        TriangleStickAction stick = new TriangleStickAction(triangle, inNested);
        // Stick leaves the nested holder's sticky-parent tag as it is, so only the loose triangle
        // changes. The animator list then gets an entry for the new holder.
        GameObject holder = Stick(triangle, nested);
        AnimationManager animations = GameObject.Find("Script_AnimationManager").GetComponent<AnimationManager>();
        animations.AddTriangleAnimator(holder, true);
        int ends = 0;
        EventManager.TriangleStickEnd onEnd = () => ends++;
        EventManager.OnTriangleStickEnd += onEnd;

        // Undo must remove the outer holder and put the triangle and the nested holder back under
        // GameplayTriangles. It must keep C in its holder and leave one animator for each of the
        // two sides.
        stick.UndoAction();
        EventManager.OnTriangleStickEnd -= onEnd;

        Transform triangles = GameObject.Find("GameplayTriangles").transform;
        Assert.Null(GameObject.Find(holder.name));
        Assert.All(new[] { triangle, nested }, t => Assert.Same(triangles, t.transform.parent));
        Assert.Same(nested.transform, inNested.transform.parent);
        Assert.Equal(Constants.TAG_NORMAL_TRIANGLE, triangle.tag);
        Assert.Equal(triangleLayer, triangle.layer);
        Assert.Equal(Constants.TAG_ATTACHED_TRIANGLE, inNested.tag);
        Assert.Single(nested.GetComponent<StickyParentScript>().triangles);
        Assert.Equal(new[] { triangle, nested }, animations.triangleAnimators);
        Assert.Equal(1, ends);
    }

    // Does what a stick does: both sides go into a new holder, and a loose triangle becomes attached.
    static GameObject Stick(GameObject first, GameObject second)
    {
        GameObject holder = Holder("Holder");
        foreach (GameObject side in new[] { first, second })
        {
            side.transform.parent = holder.transform;
            // Layer 0 is what this stick leaves on an attached triangle, and the test asserts that
            // undo brings back the triangle layer.
            if (side.tag != Constants.TAG_STICKY_PARENT)
            {
                side.tag = Constants.TAG_ATTACHED_TRIANGLE;
                side.layer = 0;
            }
        }
        return holder;
    }
}
