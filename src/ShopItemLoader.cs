/*
 * When it starts, hides the shop entries for items the inventory marks as owned at that moment, so
 * owned items stay removed just as BuyItem hides an entry right after a purchase. Each of the four
 * inventory arrays is walked by index, and each owned entry switches off the object at the same
 * index in the matching panel array, so every panel array must be at least as long as its
 * inventory array.
 */
using Assets.Script;
using UnityEngine;

public class ShopItemLoader : MonoBehaviour
{
    [SerializeField]
    private Inventory _inventory;

    [SerializeField]
    private GameObject[] _shopPanel1;

    [SerializeField]
    private GameObject[] _shopPanel2;

    [SerializeField]
    private GameObject[] _shopPanel3;

    [SerializeField]
    private GameObject[] _shopPanel4;

    private void Start()
    {
        LoadingItemsShop();
    }

    private void LoadingItemsShop()
    {
        for (int i = 0; i < this._inventory._itemsPC.Length; i++)
        {
            if (_inventory._itemsPC[i].Item == true)
            {
                this._shopPanel1[i].SetActive(false);
            }
        }

        for (int i = 0; i < this._inventory._itemsBooks.Length; i++)
        {
            if (_inventory._itemsBooks[i].Item == true)
            {
                this._shopPanel2[i].SetActive(false);
            }
        }

        for (int i = 0; i < this._inventory._itemsSports.Length; i++)
        {
            if (_inventory._itemsSports[i].Item == true)
            {
                this._shopPanel3[i].SetActive(false);
            }
        }

        for (int i = 0; i < this._inventory._itemsFurniture.Length; i++)
        {
            if (_inventory._itemsFurniture[i].Item == true)
            {
                this._shopPanel4[i].SetActive(false);
            }
        }
    }
}
