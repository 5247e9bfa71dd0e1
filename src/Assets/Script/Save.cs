namespace Assets.Script
{
    using UnityEngine;

    /// <summary>
    /// Stores money and owned items through PlayerPrefs: the key Money, and one key per item index
    /// of a category (PC0, Books2, ...), 1 when owned and 0 when not.
    /// </summary>
    public class Save : MonoBehaviour
    {
        [SerializeField]
        private GameController _gameController;

        [SerializeField]
        private Inventory _inventory;

        public void SaveMoney()
        {
            PlayerPrefs.SetInt("Money", this._gameController.money);
        }

        public void SaveInventoryPC()
        {
            this.SaveItems("PC", this._inventory._itemsPC);
        }

        public void SaveInventoryBooks()
        {
            this.SaveItems("Books", this._inventory._itemsBooks);
        }

        public void SaveInventorySports()
        {
            this.SaveItems("Sports", this._inventory._itemsSports);
        }

        public void SaveInventoryFurniture()
        {
            this.SaveItems("Furniture", this._inventory._itemsFurniture);
        }

        private void SaveItems(string category, InventoryItem[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                PlayerPrefs.SetInt(category + i, items[i].Item ? 1 : 0);
            }
        }
    }
}
