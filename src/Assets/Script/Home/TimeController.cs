namespace Assets.Script.Home
{
    using UnityEngine;

    public class TimeController : MonoBehaviour
    {
        /// <summary>
        /// The hour of the game's clock, 0 to 23; the street reads it on scene load.
        /// </summary>
        public static int _hours;
    }
}
