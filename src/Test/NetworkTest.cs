/*
 * Runs a real ServerConnector on localhost for each test and logs in Player clients. Each Player
 * records received chat messages, the latest figure and background CSV strings, and whether its
 * socket closed. Results arrive asynchronously, so every check polls with WaitFor. The tests cover
 * a dice roll relayed to another player, the battle field sent to others and replayed to a later
 * login, logout, and server shutdown.
 */
using System;
using System.Collections;
using System.Threading;
using NUnit.Framework;
using OnlineRpg.Handler;
using OnlineRpg.Network;

namespace OnlineRpg.Test
{
    /// <summary>
    /// The server and its clients on the loopback, joined as FormMain joins them.
    /// </summary>
    [TestFixture]
    public class NetworkTest
    {
        /// <summary>
        /// A new server is made per test; a test that stops it itself sets this to null so TearDown
        /// skips it.
        /// </summary>
        private ServerConnector server;

        private class Player
        {
            public ClientConnector Connector = new ClientConnector(null);
            /// <summary>
            /// Synchronized, because the message callback may add entries while the test thread is
            /// reading the list.
            /// </summary>
            public ArrayList Messages = ArrayList.Synchronized(new ArrayList());
            public string Figures;
            public string Backgrounds;
            public bool Closed;

            public Player(string name)
            {
                // Handlers are attached before Connect, so state the server sends right after
                // login, as carol relies on, is not missed.
                Connector.updateFigureEvent += delegate(object sender, DisplayBattleFieldEventArgs e) { Figures = e.CsvString; };
                Connector.updateBackgroundEvent += delegate(object sender, DisplayBattleFieldEventArgs e) { Backgrounds = e.CsvString; };
                Connector.clientSocketCloseEvent += delegate(object sender, ClientSocketCloseEventArgs e) { Closed = true; };
                Connector.Connect("localhost", name, delegate(object sender, DisplayMessageEventArgs e) { Messages.Add(e.Message); });
            }
        }

        [SetUp]
        public void StartServer()
        {
            server = new ServerConnector();
            server.StartListening();
        }

        [TearDown]
        public void StopServer()
        {
            if (server != null)
            {
                server.Stop();
            }
        }

        /// <summary>
        /// Polls every 10 ms and fails the test after 5 seconds, naming what was awaited.
        /// </summary>
        private static void WaitFor(string what, Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    Assert.Fail("Timed out waiting for " + what);
                }
                Thread.Sleep(10);
            }
        }

        private Player Login(string name)
        {
            Player player = new Player(name);
            // Returns only once the server lists the name, so later steps see the user logged in.
            WaitFor(name + " in the user list", () => Array.IndexOf(server.GetUserList(), name) >= 0);
            return player;
        }

        [Test]
        public void RollOfOnePlayerReachesTheOther()
        {
            Player alice = Login("alice");
            Player bob = Login("bob");
            // Waiting for bob's own login message first makes Messages[1] the roll.
            WaitFor("bob's login message", () => bob.Messages.Contains("Login: bob"));

            // Dice count 2, sides 6 and bonus 1 print as "2d6+1"; the rolled values after "("
            // vary, so they go unchecked.
            alice.Connector.Role(2, 6, 1);

            WaitFor("alice's roll at bob", () => bob.Messages.Count > 1);
            StringAssert.StartsWith("[alice] 2d6+1 (", (string)bob.Messages[1]);
        }

        [Test]
        public void BattleFieldReachesOthersAndLaterLogins()
        {
            Player alice = Login("alice");
            Player bob = Login("bob");

            alice.Connector.SendBattleFieldFigure("3,2,2,4,5");
            alice.Connector.SendBattleFieldBackground("0,1,-1");
            WaitFor("the figures at bob", () => bob.Figures == "3,2,2,4,5");

            // Carol joins after the send, so the server must keep the last figures and backgrounds
            // and hand them to new logins.
            Player carol = Login("carol");
            WaitFor("the figures and tiles at carol", () => carol.Figures == "3,2,2,4,5" && carol.Backgrounds == "0,1,-1");
        }

        [Test]
        public void DisconnectTakesTheNameOffTheUserList()
        {
            Player alice = Login("alice");
            Login("bob");

            alice.Connector.Disconnect();

            WaitFor("alice's logout", () => Array.IndexOf(server.GetUserList(), "alice") < 0);
            // Only bob remains listed.
            Assert.AreEqual(new string[] {"bob"}, server.GetUserList());
            // A client's own Disconnect does not raise its close event.
            Assert.IsFalse(alice.Closed);
        }

        [Test]
        public void StoppingTheServerClosesItsClients()
        {
            Player alice = Login("alice");

            // Nulled so TearDown does not stop the server a second time.
            server.Stop();
            server = null;

            // Stopping the server raises clientSocketCloseEvent at each connected client.
            WaitFor("the closed connection", () => alice.Closed);
        }
    }
}
