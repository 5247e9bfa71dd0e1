namespace Assets.Script
{
    using UnityEngine;

    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Set when the player leaves the street, so the next scene can tell where the player came
        /// from.
        /// </summary>
        public static bool RespHomeOrStreet;

        public int money;
    }
}
