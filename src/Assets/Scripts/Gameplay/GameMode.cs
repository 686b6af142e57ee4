namespace Assets.Scripts.Gameplay
{
    public enum GameMode { Normal, LevelEditor }
}
