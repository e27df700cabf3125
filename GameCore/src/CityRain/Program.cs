/*
 * Entry point that resets the saved-game state, loads localized strings, then creates and runs the
 * game. It keeps the game in GameAtual so the static helpers can reach it for marketplace and exit
 * calls.
 */
using System;
using System.Collections.Generic;
using GameCore;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;


namespace CityRain {
    static class Program {
        private static CityRain GameAtual;

        internal static void AbreUrlBuy() {
            MostrarMarketPlace(GameAtual.IdxPlayer);
        }

        internal static void MostrarMarketPlace(PlayerIndex Idx) {
            try {
                // If the marketplace cannot be shown, the exception message is displayed in a
                // one-button alert instead; the message box is started asynchronously with no
                // callback.
                Guide.ShowMarketplace(GameAtual.IdxPlayer);
            } catch (Exception e1) {
                List<string> Buttons = new List<string>(1);
                Buttons.Add("OK");
                Guide.BeginShowMessageBox(Idx, "City Rain", e1.Message, Buttons, 0, MessageBoxIcon.Alert, null, null);
            }
        }

        internal static void FecharJanelaAtual() {
            GameAtual.Exit();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {

            string RaizPrograma = @".";

            Memoria.Jogo = null;
            Memoria.ArqSalvo = null;

            Mundo.Textos = new StringProvider(RaizPrograma + "/Localization/messages.xml", RaizPrograma);

            // The game is disposed when Run returns.
            using (CityRain game = new CityRain()) {
                GameAtual = game;
                game.RaizPrograma = RaizPrograma;
                game.Window.Title = "City Rain 1.1 - IGF Version Only";
                game.Run();
            }
        }
    }
}
