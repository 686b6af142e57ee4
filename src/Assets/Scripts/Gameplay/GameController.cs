using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Gameplay
{
    /// <summary>
    /// Moves between the game's scenes.
    /// </summary>
    public class GameController : MonoBehaviour
    {
        public static GameController GC;

        private void Awake()
        {
            if (GC != null)
            {
                Destroy(gameObject);
            }
            else
            {
                GC = this;
                DontDestroyOnLoad(this);
            }
        }

        public void ExitIntroMenu()
        {
            SceneManager.LoadScene(Constants.SCENE_WORLD_SELECTION);
        }

        public void ExitWorldSelection()
        {
            SceneManager.LoadScene(Constants.SCENE_LEVEL_SELECTION);
        }

        public void ExitLevelSelection()
        {
            SceneManager.LoadScene(Constants.SCENE_GAMEPLAY);
        }

        public void ExitGameplay()
        {
            SceneManager.LoadScene(Constants.SCENE_LEVEL_SELECTION);
        }
    }
}
