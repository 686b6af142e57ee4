namespace Assets.Scripts.Gameplay
{
    public enum World { Candy = 1, Ice, Bone, Fire, Neon, River, Dragon, Tree, Space }
}
