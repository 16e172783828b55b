/*
 * Covers smaller scenes: network checks, Google sign-in, the inventory and the matching pieces.
 * Online is worked out from Application.internetReachability and is the expected result in both
 * network tests, so they agree with the machine whether or not it is connected. The ping test
 * points one address in the static Ping.AddressMap at a name under the reserved .invalid domain
 * and restores the old entry before it asserts.
 */
using mapscripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Kube.Tests
{
    public class ExtrasTests
    {
        static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

        [Fact]
        public void TestNetworkAnswersFromThisMachinesInterfaces()
        {
            // isConnected must give the same answer as Unity's reachability check.
            Assert.Equal(Online, TestNetwork.Instance.isConnected());
        }

        [Fact]
        public void ConnectionTestPingsThisMachineInsteadOfTheNamedAddress()
        {
            using (var play = new Play())
            {
                // The short wait lets the ping started by CallForInterNetConnection finish before
                // CheckInternetAvailability reports. The last output line is the boolean result
                // printed as True or False.
                string after = play.Run("load NetworkCheck", "send ConnectionTest CallForInterNetConnection", "wait 0.1", "send ConnectionTest CheckInternetAvailability");
                Assert.EndsWith(Online + "\n", after);
                // A ping that cannot reach its address ends failed, which is offline.
                string home = Ping.AddressMap["8.8.8.8"];
                Ping.AddressMap["8.8.8.8"] = "offline.invalid";
                after = play.Run("send ConnectionTest CallForInterNetConnection", "wait 0.1", "send ConnectionTest CheckInternetAvailability");
                // Restoring before the assert keeps a failing check from leaving the redirect in
                // place for other tests.
                Ping.AddressMap["8.8.8.8"] = home;
                Assert.EndsWith("False\n", after);
            }
        }

        [Fact]
        public void GoogleSignInCallsTheNativeStandInAndShowsTheAnswer()
        {
            using (var play = new Play())
            {
                // The server value is one quoted string of two comma-separated parts with a
                // trailing space. The Values text must show the parts trimmed on separate lines,
                // followed by 2, and logging out must raise no exception.
                string output = play.Run("load GoogleSignIn", "send LoginGoggle LoginViagoogle",
                    "send LoginGoggle GetValueFromServer \"Ann Lee, ann@example.com \"", "send LoginGoggle LogOut");
                Assert.DoesNotContain("Exception", output);
                Assert.Contains("Values  \"Ann Lee\nann@example.com\n2\"", play.Show());
            }
        }

        [Fact]
        public void InventoryEquipsAtStartSwapsWithTheCarriedItemAndEquipsRandomItems()
        {
            using (var play = new Play())
            {
                play.Run("load Inventory");
                // Once the scene runs, Hero no longer carries EquipItems. The sword and shield are
                // already equipped at start and the feet are empty.
                Assert.Null(Play.Find("Hero").GetComponent<EquipItems>());
                Assert.Matches("RightHand\n    Sword\\(Clone\\)\n  LeftHand\n    Shield\\(Clone\\)\n  Feet\n", play.Show());
                Assert.Matches("WeaponSlot  \"\\w+ Sword \\(level \\d+\\)\"", play.Show());
                // The sword is taken out, refused by the shield slot, and put in the bag.
                play.Run("send WeaponSlot OnClick", "send ShieldSlot OnClick", "send BagSlot1 OnClick");
                Assert.Matches("RightHand\n  LeftHand\n    Shield\\(Clone\\)\n", play.Show());
                Assert.Matches("WeaponSlot  \"\"\n  ShieldSlot  \"\\w+ Shield.*\n.*\n  Bag\n  BagSlot0  \"\"\n  BagSlot1  \"\\w+ Sword", play.Show());
                // Seeding Random makes the random items repeatable. At most 60 presses are made,
                // stopping as soon as boots are on the feet, and their level must be 1 to 10.
                Random.InitState(9);
                for (int i = 0; i < 60 && !play.Show().Contains("Feet\n    Boots(Clone)"); i++) play.Run("send EquipRandomItem OnClick");
                Assert.Matches("BootsSlot  \"\\w+ Boots \\(level ([1-9]|10)\\)\"", play.Show());
            }
        }

        [Fact]
        public void PiecesSnapToBaseFollowThePointerAndMatchOnBothAxes()
        {
            using (var play = new Play())
            {
                // The pieces have fixed targets: image2 snaps to (300, 100), a pressed image1 to
                // (400, 300) with minWidth 147, and image3 to (450, 100).
                play.Run("load MatchingPieces", "send gettingdown move image2", "send image1 Press", "send image3 moveobject");
                Assert.Equal(new Vector3(300, 100, 0), Play.Find("image2").transform.position);
                Assert.Equal(new Vector3(400, 300, 0), Play.Find("image1").transform.position);
                Assert.Equal(147, Play.Find("image1").GetComponent<LayoutElement>().minWidth);
                Assert.Equal(new Vector3(450, 100, 0), Play.Find("image3").transform.position);
                play.Run("mouse 10 20");
                // settingposition is called on a fresh instance and moves image1 to the pointer
                // set by "mouse 10 20".
                new settingpos().settingposition();
                Assert.Equal(new Vector3(10, 20, 0), Play.Find("image1").transform.position);

                // Dragging image3 moves it under Canvas with flexibleHeight 66 and leaves it at
                // the drop point. Its base image3c stays white because no match is made.
                play.Run("send image3 Press", "drag image3 300 450");
                GameObject image3 = Play.Find("image3");
                Assert.Equal("Canvas", image3.transform.parent.name);
                Assert.Equal(66, image3.GetComponent<LayoutElement>().flexibleHeight);
                Assert.Equal(new Vector3(300, 450, 0), image3.transform.position);
                Assert.Equal(Color.white, Play.Find("image3c").GetComponent<Image>().color);

                // At x 150.1, a drop at y 700 leaves image1c white, but at y 600 it turns gray and
                // image1 can no longer be found. A match needs both axes close.
                play.Run("drag image1 150.1 700");
                Assert.Equal(Color.white, Play.Find("image1c").GetComponent<Image>().color);
                play.Run("drag image1 150.1 600");
                Assert.Equal(Color.gray, Play.Find("image1c").GetComponent<Image>().color);
                Assert.Null(GameObject.Find("image1"));
            }
        }
    }
}
