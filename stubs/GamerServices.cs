// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices (the console's sign-in,
// marketplace and message box services), called members only. One local gamer is signed in
// from the start, the sign-in events are never raised, and the game stays in trial mode unless
// a test sets Guide.SimulateTrialMode to false.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices {
    public enum MessageBoxIcon {
        Alert
    }

    public static class Guide {
        // Trial mode answers true; only a test changes it.
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode => SimulateTrialMode;

        public static bool IsVisible => false;

        public static void ShowSignIn(int paneCount, bool onlineOnly) {
        }

        public static void ShowMarketplace(PlayerIndex player) {
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state) {
            Console.Error.WriteLine(title + ": " + text);
            return Concluido(callback, state);
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state) {
            return Concluido(callback, state);
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result) {
            return new StorageDevice();
        }

        static IAsyncResult Concluido(AsyncCallback callback, object state) {
            TaskCompletionSource<object> fonte = new TaskCompletionSource<object>(state);
            fonte.SetResult(null);
            callback?.Invoke(fonte.Task);
            return fonte.Task;
        }
    }

    public abstract class Gamer {
        public static SignedInGamerCollection SignedInGamers { get; } =
            new SignedInGamerCollection(new List<SignedInGamer> { new SignedInGamer("Player", PlayerIndex.One) });

        public string Gamertag { get; }

        internal Gamer(string gamertag) {
            Gamertag = gamertag;
        }
    }

    public sealed class SignedInGamer : Gamer {
        public PlayerIndex PlayerIndex { get; }

        internal SignedInGamer(string gamertag, PlayerIndex playerIndex) : base(gamertag) {
            PlayerIndex = playerIndex;
        }

        // Never raised: the one gamer stays signed in.
        public static event EventHandler<SignedInEventArgs> SignedIn { add { } remove { } }

        public static event EventHandler<SignedOutEventArgs> SignedOut { add { } remove { } }
    }

    public sealed class SignedInGamerCollection : ReadOnlyCollection<SignedInGamer> {
        internal SignedInGamerCollection(IList<SignedInGamer> gamers) : base(gamers) {
        }

        // The one gamer answers for every index. Items[0], not this[0]: the literal 0 converts to
        // PlayerIndex and would call this indexer again.
        public SignedInGamer this[PlayerIndex index] => Items[0];
    }

    public sealed class SignedInEventArgs : EventArgs {
        public SignedInGamer Gamer { get; }

        public SignedInEventArgs(SignedInGamer gamer) {
            Gamer = gamer;
        }
    }

    public sealed class SignedOutEventArgs : EventArgs {
        public SignedInGamer Gamer { get; }

        public SignedOutEventArgs(SignedInGamer gamer) {
            Gamer = gamer;
        }
    }

    public sealed class GamerProfile {
    }

    // Also starts the controller stand-in (ControleVirtual): an SDL virtual game controller whose
    // buttons follow the number keys 1-8.
    public class GamerServicesComponent : GameComponent {
        public GamerServicesComponent(Game game) : base(game) {
        }

        public override void Initialize() {
            base.Initialize();
            ControleVirtual.Conectar();
        }

        public override void Update(GameTime gameTime) {
            base.Update(gameTime);
            ControleVirtual.Atualizar();
        }
    }
}
