using System;

namespace Assets.Scripts.Gameplay
{
    public class TouchEventArgs : EventArgs
    {
    }
}
