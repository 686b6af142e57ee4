using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    /// <summary>
    /// Input is off from an invalid move until its screen shake ends.
    /// </summary>
    public class InputWrapper : MonoBehaviour
    {
        static bool inputEnabled = true;

        public static bool IsEnabled()
        {
            return inputEnabled;
        }

        void OnEnable()
        {
            EventManager.OnInvalidMove += DisableInput;
            EventManager.OnInvalidMoveEnd += EnableInput;
        }

        void OnDisable()
        {
            EventManager.OnInvalidMove -= DisableInput;
            EventManager.OnInvalidMoveEnd -= EnableInput;
        }

        void DisableInput()
        {
            inputEnabled = false;
        }

        void EnableInput()
        {
            inputEnabled = true;
        }
    }
}
