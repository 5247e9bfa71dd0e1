/*
 * Builds the street scene in memory: each part is a GameObject carrying its scripts, and Set
 * writes their private fields by reflection. This way the scripts share one GameController, one
 * Inventory and one Save. Every object made through Create is kept in _objects in creation order.
 * Start and Move broadcast their message down that list in that order, to inactive objects as
 * well. Trigger is the only path for collisions, passing the collider of Player or Attack to the
 * shop door or the warp. The tests construct the scene, change what should hold at load, such as
 * the hour or owned items, and then call Start before the other calls.
 */
namespace Example
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Assets.Script;
    using Assets.Script.Street;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The street scene as the engine would load it: the scripts on their objects, with their
    /// [SerializeField] fields set by reflection as the engine's serializer does.
    /// </summary>
    public class StreetScene
    {
        /// <summary>
        /// This sets both the number of entries on each shop panel and the number of items in each
        /// category.
        /// </summary>
        public const int ItemsPerShop = 3;

        public readonly GameObject Player;
        public readonly GameObject Attack;
        public readonly GameController GameController;
        public readonly Inventory Inventory;
        public readonly GameObject ShopPanel;
        public readonly Shop Shop;
        /// <summary>
        /// Index s holds the panel of shop s + 1.
        /// </summary>
        public readonly GameObject[] Panels = new GameObject[4];
        /// <summary>
        /// Entries[s][i] is item i of shop s + 1, a child of Panels[s] that carries BuyItem and
        /// Text.
        /// </summary>
        public readonly GameObject[][] Entries = new GameObject[4][];
        public readonly StreetController StreetController;
        public readonly GameObject Night;
        public readonly GameObject ShopDoor;
        public readonly GameObject Sign;
        public readonly GameObject ClosedSign;
        public readonly GameObject Warp;
        public readonly GameObject WarpSign;
        public readonly RawImage Background;

        /// <summary>
        /// SendToAll walks this list, so the order of creation is the order in which the scripts
        /// receive Start and FixedUpdate.
        /// </summary>
        private readonly List<GameObject> _objects = new List<GameObject>();

        public StreetScene()
        {
            // The tag equals the name, and each object gets a Collider2D so that Trigger has
            // something to pass.
            this.Player = this.CreateCollider("Player");
            this.Attack = this.CreateCollider("Attack");

            GameObject game = this.Create("Game");
            this.GameController = game.AddComponent<GameController>();
            this.Inventory = game.AddComponent<Inventory>();
            // These are four distinct arrays, one per category, each filled with its own fresh
            // items, all unowned.
            this.Inventory._itemsPC = NewItems();
            this.Inventory._itemsBooks = NewItems();
            this.Inventory._itemsSports = NewItems();
            this.Inventory._itemsFurniture = NewItems();
            // Save, the loader and Shop below all receive this same Inventory, so they read and
            // write the same arrays.
            Save save = game.AddComponent<Save>();
            Set(save, "_gameController", this.GameController);
            Set(save, "_inventory", this.Inventory);
            ShopItemLoader loader = game.AddComponent<ShopItemLoader>();
            Set(loader, "_inventory", this.Inventory);

            // ShopPanel is created inactive, so the shop starts hidden.
            this.ShopPanel = this.Create("ShopPanel", false);
            this.Shop = this.ShopPanel.AddComponent<Shop>();
            Set(this.Shop, "_save", save);
            Set(this.Shop, "_inventory", this.Inventory);
            Set(this.Shop, "_panelShop", this.ShopPanel);
            for (int s = 0; s < 4; s++)
            {
                // Only the first category's panel starts active. Each panel is a child of
                // ShopPanel and has its own GridLayoutGroup, so each keeps its own padding.
                this.Panels[s] = this.Create("PanelShop" + (s + 1), s == 0);
                this.Panels[s].transform.parent = this.ShopPanel.transform;
                this.Panels[s].AddComponent<GridLayoutGroup>();
                Set(this.Shop, "_panelShop" + (s + 1), this.Panels[s]);
                this.Entries[s] = new GameObject[ItemsPerShop];
                for (int i = 0; i < ItemsPerShop; i++)
                {
                    this.Entries[s][i] = this.Create("BuyItem");
                    this.Entries[s][i].transform.parent = this.Panels[s].transform;
                    BuyItem buyItem = this.Entries[s][i].AddComponent<BuyItem>();
                    // _shop is 1-based and _id is 0-based, matching Items(shop)[id] and the save
                    // keys. The cost grows by 50 per index: 100, 150, 200.
                    Set(buyItem, "_shop", s + 1);
                    Set(buyItem, "_id", i);
                    Set(buyItem, "cost", 100 + (50 * i));
                    Set(buyItem, "_gameController", this.GameController);
                    // The Text sits on the entry object itself.
                    Set(buyItem, "costt", this.Entries[s][i].AddComponent<Text>());
                }

                // The loader receives each panel's entries under _shopPanel1 to _shopPanel4.
                Set(loader, "_shopPanel" + (s + 1), this.Entries[s]);
            }

            this.Night = this.Create("Night", false);
            this.StreetController = this.Create("StreetController").AddComponent<StreetController>();
            Set(this.StreetController, "_night", this.Night);

            this.Sign = this.Create("ShopImage", false);
            this.ClosedSign = this.Create("ShopClosedImage", false);
            this.ShopDoor = this.Create("ShopDoor");
            ShopTrigger shopTrigger = this.ShopDoor.AddComponent<ShopTrigger>();
            Set(shopTrigger, "_shopImage", this.Sign);
            Set(shopTrigger, "_shopClosedImage", this.ClosedSign);
            Set(shopTrigger, "_panelShop", this.ShopPanel);
            Set(shopTrigger, "_streetController", this.StreetController);

            this.WarpSign = this.Create("ImageWarp", false);
            this.Warp = this.Create("Warp");
            WarpStreet warpStreet = this.Warp.AddComponent<WarpStreet>();
            Set(warpStreet, "_imageWarp", this.WarpSign);
            // This is the scene name the warp loads, which State and the tests read back from
            // SceneManager.
            Set(warpStreet, "_loadScene", "Home");

            GameObject background = this.Create("Background");
            this.Background = background.AddComponent<RawImage>();
            // ScrollBG receives the Player's transform, the one Move writes to.
            Set(background.AddComponent<ScrollBG>(), "_movePlayer", this.Player.transform);
        }

        /// <summary>
        /// The inventory array of shop 1 to 4, in BuyItem's numbering.
        /// </summary>
        public InventoryItem[] Items(int shop)
        {
            // Each call builds a new array of the four references, so writes through the result
            // change the inventory itself. A shop outside 1 to 4 throws IndexOutOfRangeException.
            return new[] { this.Inventory._itemsPC, this.Inventory._itemsBooks, this.Inventory._itemsSports, this.Inventory._itemsFurniture }[shop - 1];
        }

        /// <summary>
        /// The scene loads: Start on every script.
        /// </summary>
        public void Start()
        {
            this.SendToAll("Start");
        }

        /// <summary>
        /// The player walks to (x, y), then one physics step.
        /// </summary>
        public void Move(float x, float y)
        {
            // Only x and y are set.
            this.Player.transform.position = new Vector3(x, y);
            this.SendToAll("FixedUpdate");
        }

        /// <summary>
        /// Delivers OnTriggerEnter2D or OnTriggerExit2D to the trigger's object, with the collider of
        /// the object that enters or leaves it.
        /// </summary>
        public void Trigger(string message, GameObject trigger, GameObject other)
        {
            // other must carry a Collider2D, which only Player and Attack do here. Each component
            // on the trigger object that has the method receives the collider.
            trigger.SendMessage(message, other.GetComponent<Collider2D>());
        }

        private static InventoryItem[] NewItems()
        {
            // Select makes a new InventoryItem per index, so no two slots share an item.
            return Enumerable.Range(0, ItemsPerShop).Select(i => new InventoryItem()).ToArray();
        }

        private static void Set(object target, string field, object value)
        {
            // The field must be a non-public instance field of the target's own type with exactly
            // this name. Otherwise GetField returns null and the call throws
            // NullReferenceException.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private GameObject Create(string name, bool active = true)
        {
            GameObject gameObject = new GameObject(name);
            gameObject.SetActive(active);
            // Every object is registered, active or not, so broadcasts reach hidden objects too.
            this._objects.Add(gameObject);
            return gameObject;
        }

        private GameObject CreateCollider(string tag)
        {
            GameObject gameObject = this.Create(tag);
            gameObject.tag = tag;
            gameObject.AddComponent<Collider2D>();
            return gameObject;
        }

        private void SendToAll(string message)
        {
            foreach (GameObject gameObject in this._objects)
            {
                // SendMessage invokes the method on each component that has it and skips the rest,
                // so objects without Start or FixedUpdate are passed over.
                gameObject.SendMessage(message);
            }
        }
    }
}
