/*
 * A shop entry shows its price and, when clicked with enough money, takes the cost from the game
 * controller, has the parent Shop record and save the purchase, then hides itself.
 */
namespace Assets.Script.Street
{
    using UnityEngine;
    using UnityEngine.UI;

    public class BuyItem : MonoBehaviour
    {
        [SerializeField]
        private int _shop;

        [SerializeField]
        private int _id;

        [SerializeField]
        private int cost;

        [SerializeField]
        private GameController _gameController;

        [SerializeField]
        private Text costt;

        private void Start()
        {
            this.costt.text = this.cost + string.Empty;
        }

        /// <summary>
        /// Money equal to the cost is enough, e.g. 150 against 150 leaves 0.
        /// </summary>
        public void BuyButton()
        {
            if (this._gameController.money >= this.cost)
            {
                this._gameController.money -= this.cost;
                this.gameObject.transform.GetComponentInParent<Shop>().BuyItems(this._shop, this._id);
                this.gameObject.SetActive(false);
                Debug.Log("123");
            }
        }
    }
}
