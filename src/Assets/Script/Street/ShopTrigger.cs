/*
 * Reacts to objects entering the shop's trigger: while the street controller reports the shop as
 * working, a Player-tagged object shows the shop prompt and an Attack-tagged one opens the shop
 * panel; otherwise a Player only sees the closed sign.
 */
namespace Assets.Script.Street
{
    using UnityEngine;

    public class ShopTrigger : MonoBehaviour
    {
        [SerializeField]
        private GameObject _shopImage;

        [SerializeField]
        private GameObject _panelShop;

        [SerializeField]
        private GameObject _shopClosedImage;

        [SerializeField]
        private StreetController _streetController;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (this._streetController.IsWorking == true)
            {
                // Tags are matched by substring, so any tag containing Player or Attack counts.
                if (collision.gameObject.tag.Contains("Player"))
                {
                    this._shopImage.SetActive(true);
                }

                if (collision.gameObject.tag.Contains("Attack"))
                {
                    this._panelShop.SetActive(true);
                }
            }
            else
            {
                if (collision.gameObject.tag.Contains("Player"))
                {
                    this._shopClosedImage.SetActive(true);
                }
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            // Leaving hides whichever image the same IsWorking test chose on entry; the shop panel
            // itself is not hidden here.
            if (this._streetController.IsWorking == true)
            {
                if (collision.gameObject.tag.Contains("Player"))
                {
                    this._shopImage.SetActive(false);
                }
            }
            else
            {
                if (collision.gameObject.tag.Contains("Player"))
                {
                    this._shopClosedImage.SetActive(false);
                }
            }
        }
    }

}
