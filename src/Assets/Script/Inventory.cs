namespace Assets.Script
{
    using System;
    using UnityEngine;

    /// <summary>
    /// The items of the four shop categories; an entry's index is its id in the shop.
    /// </summary>
    public class Inventory : MonoBehaviour
    {
        public InventoryItem[] _itemsPC;

        public InventoryItem[] _itemsBooks;

        public InventoryItem[] _itemsSports;

        public InventoryItem[] _itemsFurniture;
    }

    [Serializable]
    public class InventoryItem
    {
        /// <summary>
        /// True once the item is owned.
        /// </summary>
        public bool Item;
    }
}
