/*
 * Reads the game hour once at start to decide whether the night overlay shows and whether shops
 * count as open.
 */
namespace Assets.Script.Street
{
    using Assets.Script.Home;
    using UnityEngine;

    public class StreetController : MonoBehaviour
    {
        [SerializeField]
        private GameObject _night;

        private int _hour;
        /// <summary>
        /// Stays true until Start runs, then holds the result of ShopNoWork for the rest of the
        /// scene.
        /// </summary>
        public bool IsWorking = true;

        private void Start()
        {
            this._hour = TimeController._hours;
            this.NightStart();
            this.ShopNoWork();
        }

        private void Update()
        {

        }

        private void NightStart()
        {
            if (this._hour <= 5 || this._hour >= 22)
            {
                this._night.SetActive(true);
            }
        }

        private void ShopNoWork()
        {
            // Hour 22 is both open and night; hours 6 and 7 are neither.
            if (this._hour >= 8 && this._hour <= 22)
            {
                this.IsWorking = true;
            }
            else
            {
                this.IsWorking = false;
            }
        }
    }

}
