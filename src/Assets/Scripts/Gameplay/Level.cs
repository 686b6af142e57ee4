namespace Assets.Scripts.Gameplay
{
    public class Level
    {
        public int levelNumber;
    }
}
