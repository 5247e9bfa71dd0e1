/*
 * Checks the street scene end to end through StreetScene. All tests but one call Load, which sets
 * the clock and starts a fresh scene. The tests then drive the scene with triggers, shop calls or
 * moves. They assert on object flags, inventory flags, PlayerPrefs and static state.
 */
namespace Tests
{
    using System.Linq;
    using Assets.Script;
    using Assets.Script.Home;
    using Assets.Script.Street;
    using Example;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    using Xunit;

    /// <summary>
    /// The street scene's jobs, through the scene as the example loads it. One class, so that tests
    /// sharing the code's static state never run in parallel.
    /// </summary>
    public class StreetTests
    {
        public StreetTests()
        {
            // xUnit creates a new instance for each test, so this clears the static state an
            // earlier test may have left before every test.
            PlayerPrefs.DeleteAll();
            GameController.RespHomeOrStreet = false;
        }

        /// <summary>
        /// The rows sit on the edges. Night switches between 5 and 6 and between 21 and 22, and
        /// working between 7 and 8 and between 22 and 23. Hour 22 is both night and working.
        /// </summary>
        [Theory]
        [InlineData(5, true, false)]
        [InlineData(6, false, false)]
        [InlineData(7, false, false)]
        [InlineData(8, false, true)]
        [InlineData(21, false, true)]
        [InlineData(22, true, true)]
        [InlineData(23, true, false)]
        public void TimeOfDaySetsNightAndOpeningHours(int hour, bool night, bool working)
        {
            StreetScene scene = Load(hour);
            Assert.Equal(night, scene.Night.activeSelf);
            Assert.Equal(working, scene.StreetController.IsWorking);
        }

        [Theory]
        [InlineData(10, true)]
        [InlineData(23, false)]
        public void ShopEntranceFollowsOpeningHours(int hour, bool open)
        {
            StreetScene scene = Load(hour);
            // The Player touching the door does not open the shop; only the Attack collider does,
            // and only within opening hours. Outside them the closed sign is shown instead.
            scene.Trigger("OnTriggerEnter2D", scene.ShopDoor, scene.Player);
            Assert.False(scene.ShopPanel.activeSelf);
            scene.Trigger("OnTriggerEnter2D", scene.ShopDoor, scene.Attack);
            Assert.Equal(open, scene.Sign.activeSelf);
            Assert.Equal(!open, scene.ClosedSign.activeSelf);
            Assert.Equal(open, scene.ShopPanel.activeSelf);

            // Leaving with the Player hides whichever sign was shown.
            scene.Trigger("OnTriggerExit2D", scene.ShopDoor, scene.Player);
            Assert.False(scene.Sign.activeSelf || scene.ClosedSign.activeSelf);
        }

        [Fact]
        public void CategoriesShowOnePanelAndCloseHidesTheShop()
        {
            StreetScene scene = Load(10);
            // Load leaves ShopPanel inactive, so it is turned on first; this lets the test check
            // that CloseShop hides it.
            scene.ShopPanel.SetActive(true);
            // Counting down means every panel, including the first one that starts active, has to
            // be switched off by a later call.
            for (int n = 4; n >= 1; n--)
            {
                scene.ShopPanel.SendMessage("OpenPanel" + n);
                Assert.Equal(Enumerable.Range(1, 4).Select(i => i == n), scene.Panels.Select(panel => panel.activeSelf));
            }

            scene.Shop.CloseShop();
            Assert.False(scene.ShopPanel.activeSelf);
        }

        [Fact]
        public void ScrollingStopsAtBothEndsAndEachPanelKeepsItsPadding()
        {
            StreetScene scene = Load(10);
            // Twenty steps down on panel 1, the panel active after load, drive it to the end the
            // test expects at -750.
            for (int i = 0; i < 20; i++)
            {
                scene.Shop.Down();
            }

            // On panel 2 the test takes one step down and two up. The second Up must stop at 0,
            // while panel 1 keeps the -750 it reached.
            scene.Shop.OpenPanel2();
            scene.Shop.Down();
            scene.Shop.Up();
            scene.Shop.Up();
            Assert.Equal(0, Top(scene, 1));
            Assert.Equal(-750, Top(scene, 0));
        }

        [Fact]
        public void BuyingNeedsTheCostThenOwnsSavesAndHidesTheItem()
        {
            StreetScene scene = Load(10);
            GameObject entry = scene.Entries[1][0];
            Assert.Equal("100", entry.GetComponent<Text>().text);

            // Money is one below the cost of 100, so nothing changes and nothing is saved.
            scene.GameController.money = 99;
            entry.GetComponent<BuyItem>().BuyButton();
            Assert.Equal(99, scene.GameController.money);
            Assert.False(scene.Items(2)[0].Item || PlayerPrefs.HasKey("Money") || !entry.activeSelf);

            // Exactly the cost is enough, and money drops to 0. GetInt gets -1 as its default so
            // that a missing Money key would fail the check.
            scene.GameController.money = 100;
            entry.GetComponent<BuyItem>().BuyButton();
            Assert.Equal(0, scene.GameController.money);
            Assert.True(scene.Items(2)[0].Item);
            Assert.Equal(0, PlayerPrefs.GetInt("Money", -1));
            Assert.Equal(1, PlayerPrefs.GetInt("Books0"));
            Assert.False(entry.activeSelf);
        }

        [Fact]
        public void BuyItemsWithAnUnknownShopSavesOnlyTheMoney()
        {
            StreetScene scene = Load(10);
            scene.GameController.money = 70;
            // Shop 5 is outside 1 to 4, so the money is still saved but no item key is written.
            scene.Shop.BuyItems(5, 0);
            Assert.Equal(70, PlayerPrefs.GetInt("Money"));
            Assert.DoesNotContain(new[] { "PC0", "Books0", "Sports0", "Furniture0" }, PlayerPrefs.HasKey);
        }

        [Fact]
        public void OwnedItemsAreHiddenInTheShop()
        {
            // Load would start the scene before the item is marked, so the steps are done by hand
            // with the flag set before Start.
            TimeController._hours = 10;
            StreetScene scene = new StreetScene();
            scene.Items(4)[1].Item = true;
            scene.Start();
            // Only item 1 of shop 4 is owned, so only its entry is hidden.
            Assert.Equal(new[] { true, false, true }, scene.Entries[3].Select(entry => entry.activeSelf));
        }

        [Fact]
        public void WarpShowsItsSignAndAnAttackLoadsTheNextScene()
        {
            StreetScene scene = Load(10);
            // The Player only shows and hides the sign; leaving must not set RespHomeOrStreet.
            scene.Trigger("OnTriggerEnter2D", scene.Warp, scene.Player);
            Assert.True(scene.WarpSign.activeSelf);
            scene.Trigger("OnTriggerExit2D", scene.Warp, scene.Player);
            Assert.False(scene.WarpSign.activeSelf || GameController.RespHomeOrStreet);

            // An Attack entering sets the flag and loads Home, the name StreetScene gives the
            // warp.
            scene.Trigger("OnTriggerEnter2D", scene.Warp, scene.Attack);
            Assert.True(GameController.RespHomeOrStreet);
            Assert.Equal("Home", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void BackgroundScrollsWithThePlayersX()
        {
            StreetScene scene = Load(10);
            // Only x moves the background: x 250 gives 0.25, and y stays 0 although the player's y
            // is 40.
            scene.Move(250, 40);
            Assert.Equal(0.25f, scene.Background.uvRect.x);
            Assert.Equal(0f, scene.Background.uvRect.y);
        }

        private static StreetScene Load(int hour)
        {
            // The hour is set before Start so that the started scene sees it.
            TimeController._hours = hour;
            StreetScene scene = new StreetScene();
            scene.Start();
            return scene;
        }

        private static int Top(StreetScene scene, int panel)
        {
            // panel is a 0-based index into Panels, so 0 is shop 1.
            return scene.Panels[panel].GetComponent<GridLayoutGroup>().padding.top;
        }
    }
}
