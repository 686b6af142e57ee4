namespace Assets.Scripts.Gameplay
{
    public class Triangle
    {
        public enum TRIANGLETYPES { Normal, Mirror }
    }
}
