/*
 * Acts as the hub of the shop screen: purchases arrive from item buttons through BuyItems, which
 * marks the item owned in the inventory array picked by the shop number, then saves that category
 * and the money. Four category panels are shown one at a time by the OpenPanel methods, and Up and
 * Down scroll whichever of them is active by shifting its grid's top padding in steps of 50.
 * CloseShop hides the whole shop panel.
 */
namespace Assets.Script.Street
{
    using UnityEngine;
    using UnityEngine.UI;

    public class Shop : MonoBehaviour
    {
        [SerializeField]
        private Save Save;

        [SerializeField]
        private GameObject _panelShop1;

        [SerializeField]
        private GameObject _panelShop2;

        [SerializeField]
        private GameObject _panelShop3;

        [SerializeField]
        private GameObject _panelShop4;

        [SerializeField]
        private GameObject _panelShop;

        [SerializeField]
        private Save _save;

        [SerializeField]
        private Inventory _inventory;

        /// <summary>
        /// The caller has already deducted the money, so SaveMoney at the end persists the new
        /// balance; shop must be 1 to 4 to record an item, any other number only saves money, and
        /// id indexes the chosen array directly, so an id past its length throws before anything is
        /// saved.
        /// </summary>
        public void BuyItems(int shop, int id)
        {
            if (shop == 1)
            {
                this._inventory._itemsPC[id].Item = true;
                this._save.SaveInventoryPC();
            }

            if (shop == 2)
            {
                this._inventory._itemsBooks[id].Item = true;
                this._save.SaveInventoryBooks();
            }

            if (shop == 3)
            {
                this._inventory._itemsSports[id].Item = true;
                this._save.SaveInventorySports();
            }

            if (shop == 4)
            {
                this._inventory._itemsFurniture[id].Item = true;
                this._save.SaveInventoryFurniture();
            }

            this._save.SaveMoney();
        }

        public void CloseShop()
        {
            this._panelShop.SetActive(false);
        }

        /// <summary>
        /// Each OpenPanel method activates one category panel and deactivates the other three, so
        /// afterwards only that panel is active and Up or Down moves only it.
        /// </summary>
        public void OpenPanel1()
        {
            this._panelShop1.SetActive(true);
            this._panelShop2.SetActive(false);
            this._panelShop3.SetActive(false);
            this._panelShop4.SetActive(false);
        }

        public void OpenPanel2()
        {
            this._panelShop1.SetActive(false);
            this._panelShop2.SetActive(true);
            this._panelShop3.SetActive(false);
            this._panelShop4.SetActive(false);
        }

        public void OpenPanel3()
        {
            this._panelShop1.SetActive(false);
            this._panelShop2.SetActive(false);
            this._panelShop3.SetActive(true);
            this._panelShop4.SetActive(false);
        }

        public void OpenPanel4()
        {
            this._panelShop1.SetActive(false);
            this._panelShop2.SetActive(false);
            this._panelShop3.SetActive(false);
            this._panelShop4.SetActive(true);
        }

        /// <summary>
        /// Raises the active grid by 50 while its top padding is below 0, the unscrolled position;
        /// e.g. from -100 it takes two calls to get back to 0.
        /// </summary>
        public void Up()
        {
            if (this._panelShop1.activeSelf == true && this._panelShop1.GetComponent<GridLayoutGroup>().padding.top < 0)
            {
                this._panelShop1.GetComponent<GridLayoutGroup>().padding.top += 50;
                // Changing the padding in place does not by itself re-lay the grid; switching the
                // component off and on makes it arrange its children again with the new value.
                this._panelShop1.GetComponent<GridLayoutGroup>().enabled = false;
                this._panelShop1.GetComponent<GridLayoutGroup>().enabled = true;
            }

            if (this._panelShop2.activeSelf == true && this._panelShop2.GetComponent<GridLayoutGroup>().padding.top < 0)
            {
                this._panelShop2.GetComponent<GridLayoutGroup>().padding.top += 50;
                this._panelShop2.GetComponent<GridLayoutGroup>().enabled = false;
                this._panelShop2.GetComponent<GridLayoutGroup>().enabled = true;
            }

            if (this._panelShop3.activeSelf == true && this._panelShop3.GetComponent<GridLayoutGroup>().padding.top < 0)
            {
                this._panelShop3.GetComponent<GridLayoutGroup>().padding.top += 50;
                this._panelShop3.GetComponent<GridLayoutGroup>().enabled = false;
                this._panelShop3.GetComponent<GridLayoutGroup>().enabled = true;
            }

            if (this._panelShop4.activeSelf == true && this._panelShop4.GetComponent<GridLayoutGroup>().padding.top < 0)
            {
                this._panelShop4.GetComponent<GridLayoutGroup>().padding.top += 50;
                this._panelShop4.GetComponent<GridLayoutGroup>().enabled = false;
                this._panelShop4.GetComponent<GridLayoutGroup>().enabled = true;
            }
        }

        /// <summary>
        /// Lowers padding.top by 50 while it is above -750, so from 0 fifteen calls reach -750 and
        /// further calls do nothing; a more negative padding moves the items up to reveal later
        /// rows.
        /// </summary>
        public void Down()
        {
            if (this._panelShop1.activeSelf == true && this._panelShop1.GetComponent<GridLayoutGroup>().padding.top > -750)
            {
                this._panelShop1.GetComponent<GridLayoutGroup>().padding.top -= 50;
                this._panelShop1.GetComponent<GridLayoutGroup>().enabled = false;
                this._panelShop1.GetComponent<GridLayoutGroup>().enabled = true;
            }

            if (this._panelShop2.activeSelf == true && this._panelShop2.GetComponent<GridLayoutGroup>().padding.top > -750)
            {
                this._panelShop2.GetComponent<GridLayoutGroup>().padding.top -= 50;
                this._panelShop2.GetComponent<GridLayoutGroup>().enabled = false;
                this._panelShop2.GetComponent<GridLayoutGroup>().enabled = true;
            }

            if (this._panelShop3.activeSelf == true && this._panelShop3.GetComponent<GridLayoutGroup>().padding.top > -750)
            {
                this._panelShop3.GetComponent<GridLayoutGroup>().padding.top -= 50;
                this._panelShop3.GetComponent<GridLayoutGroup>().enabled = false;
                this._panelShop3.GetComponent<GridLayoutGroup>().enabled = true;
            }

            if (this._panelShop4.activeSelf == true && this._panelShop4.GetComponent<GridLayoutGroup>().padding.top > -750)
            {
                this._panelShop4.GetComponent<GridLayoutGroup>().padding.top -= 50;
                this._panelShop4.GetComponent<GridLayoutGroup>().enabled = false;
                this._panelShop4.GetComponent<GridLayoutGroup>().enabled = true;
            }
        }
    }
}
