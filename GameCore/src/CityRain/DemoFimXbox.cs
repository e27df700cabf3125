/*
 * Runs the end-of-demo screen. It loads one background texture and draws it full screen. On each
 * update it reads the player's gamepad: A closes the game, B leaves the screen and X opens the
 * marketplace. Leaving goes through a fade transition. That fade takes its fade-in texture from
 * the main menu each time the screen starts entering. Outside trial mode, the screen leaves on its
 * first update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using GameCore;

namespace CityRain
{
    class DemoFimXbox : TelaCityRain
    {
        private Texture2D TxFundo;        
        private TransicaoFade TelaSaidaFade;

        internal DemoFimXbox(CityRain game) : base(game)
        {
            EstadoJogo = GameStates.DemoFimXbox;
            // One fade object serves as both the screen's exit transition and the transition that
            // SairTela configures.
            Saida = TelaSaidaFade = new TransicaoFade(game);
            
            TxFundo = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Demo\Xbox\tela_xbox"));
            // The handler runs when the screen starts its entry, so the fade texture is refreshed
            // on every visit, not only at construction.
            OnIniciarEntrada += new PeldaDor.Tela.OnEvento(DemoFimXbox_OnIniciarEntrada);            
        }

        void DemoFimXbox_OnIniciarEntrada()
        {
            // Copies the main menu's demo fade-out texture into the exit fade's fade-in texture.
            TelaSaidaFade.TxFadeIn = TelaPool.MainMenu.TelaFadeDemoFim.TxFadeOut;
        }

        protected override void OnDraw()
        {
            base.OnDraw();
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            // Drawn at the origin without Vp.Trans, so viewport offsets do not move the
            // background.
            SprBatch.Draw(TxFundo, Vector2.Zero, Color.White);
            SprBatch.End();
        }


        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);
            // While the system guide overlay is visible, no buttons are read, but the trial check
            // below still runs.
            if (!Guide.IsVisible)
            {
                #region 4.Pega o estado de jogo do jogador, onde podemos verificar quais 
                //botões foram pressionados e quais comandos devemos chamar;
                PlayerIndex p = IdxPlayer;
                GamePadState atualGamePad = GamePad.GetState(p);

                #endregion


                // Buttons are tested in the order A, B, X, so with several held only the first
                // match acts. The B and X tests read a fresh gamepad state rather than
                // atualGamePad.
                if (atualGamePad.Buttons.A == ButtonState.Pressed)
                {
                    CloseGame();
                }
                else if (GamePad.GetState(p).Buttons.B == ButtonState.Pressed)
                {
                    SairTela();
                }
                else if (GamePad.GetState(p).Buttons.X == ButtonState.Pressed)
                {
                    Program.MostrarMarketPlace(p);
                }
            }
            // When not in trial mode, SairTela is called on every update, whatever the guide or
            // the buttons are doing.
            if (!this.IsTrial)
            {
                SairTela();                
            }
        }

        private void SairTela()
        {
            // TxFadeIn is saved before SalvaEstadoParaTx and restored after it, so the texture set
            // on entry survives whatever that call assigns.
            Texture2D TaFadeMainMenu = TelaSaidaFade.TxFadeIn;
            TelaSaidaFade.SalvaEstadoParaTx(GameStates.Menu, EstadoJogo);
            TelaSaidaFade.TxFadeIn = TaFadeMainMenu;
            Sair(Origem);
        }
    }
}
