using UnityEngine;

/// <summary>
/// Tag, layer and scene names, and colours, shared by the scripts.
/// </summary>
public static class Constants
{
    public const string TAG_NORMAL_TRIANGLE = "NormalTriangle";
    public const string TAG_MIRROR_TRIANGLE = "MirrorTriangle";
    public const string TAG_ATTACHED_TRIANGLE = "AttachedTriangle";
    public const string TAG_STUCK_TRIANGLE = "StuckTriangle";
    public const string TAG_STICKY_PARENT = "StickyParent";

    public const string TRIANGLE_LAYER = "Triangle";
    public const string CORNER_LAYER = "Corner";

    public const string SCENE_WORLD_SELECTION = "WorldSelection";
    public const string SCENE_LEVEL_SELECTION = "LevelSelection";
    public const string SCENE_GAMEPLAY = "Gameplay";

    public static class Colors
    {
        public static readonly Color Mirror = new Color(0.5f, 0.8f, 1f, 1f);
    }
}
