/*
 * Shows a scaled popup over the screen that opened it, with a buy option and a back option. Each
 * time the popup is entered its animation restarts. While in the Entrando state, OnUpdate grows
 * the art past full size and then shrinks it back. Once it reaches Parado, OnUpdate reads the buy
 * and cancel actions. OnDraw draws the city background and the opening screen first, then the
 * popup at the current Escala. It then adds an overlay for the option held in IdxOpcaoSel.
 */
#region Libraries

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor;
using PeldaDor.Mouse;

#endregion

namespace CityRain
{
    class DemoPopUp : TelaCityRain
    {
        #region Constants

        private static readonly Vector2 PosBuyNow = new Vector2(432, 423);
        private static readonly Vector2 PosBack = new Vector2(575, 422);

        const int MOUSE_STATE = 0;

        /// <summary>
        /// Entry timing in milliseconds. The art grows to ESCALA_MAX over the first 200 ms, then
        /// shrinks to ESCALA_ESTAVEL over the next 50 ms, so it settles at 250 ms.
        /// </summary>
        const int TEMPO_IMAGEM_GRANDE = 200;
        const int TEMPO_IMAGEM_ESTAVEL = 50;

        const float ESCALA_MAX = 1.1f;
        const float ESCALA_ESTAVEL = 1f;

        private enum eOpcoesDemo
        {
            BuyNow,
            Back,
        }


        #endregion

        #region Fields

        private Texture2D TxPopUpFeature;
        private Texture2D TxPopUpLevel;
        
        private Texture2D TxBack;
        private Texture2D TxBuyNow;

        private MouseControl MousePool;

        private int IdxOpcaoSel;
        private int TempoPassado;
        private float Escala;
        private eEstadosPopUp EstadoPopUp;
        private bool AbreBrowser;

        #endregion

        #region Tipos

        enum eEstadosPopUp
        {
            Entrando,
            Parado,
        }

        #endregion

        /// <summary>
        /// Uses the level art when the popup was opened from the campaign menu, and the feature art
        /// for any other origin.
        /// </summary>
        private Texture2D TxPopUp
        {
            get
            {
                if (Origem == TelaPool.CampaignMenu)
                    return TxPopUpLevel;
                return TxPopUpFeature;
            }
        }


        #region Constructors


        internal DemoPopUp(CityRain game)
            : base(game)
        {
            EstadoJogo = GameStates.DemoPopUp;

            ConfigurarMouse();

            TxPopUpFeature = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Demo\\PopUp\\popup_feature"));
            TxPopUpLevel = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Demo\\PopUp\\popup_level"));

            TxBack = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Demo\\PopUp\\Back"));
            TxBuyNow = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Demo\\PopUp\\BuyNow"));

            OnIniciarEntrada += new OnEvento(DemoPopUp_OnIniciarEntrada);
        }

        #endregion Inicio do Popup Demo

        #region OnIniciarEntrada

        /// <summary>
        /// Runs on every entry. Scale 0 makes the art start invisible, and -1 leaves both option
        /// overlays undrawn.
        /// </summary>
        void DemoPopUp_OnIniciarEntrada()
        {
            TempoPassado = 0;
            Escala = 0;
            IdxOpcaoSel = -1;
            EstadoPopUp = eEstadosPopUp.Entrando;
        }

        #endregion

        #region Configurar


        private void ConfigurarMouse()
        {
            MousePool = new MouseControl();

            MousePool.CriaState(MOUSE_STATE);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(427, 418, 119, 28), (int)eOpcoesDemo.BuyNow);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(567, 418, 119, 28), (int)eOpcoesDemo.Back);
        }

        #endregion

        #region Updates

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            // The browser is only opened in windowed mode. In fullscreen AbreBrowser stays set and
            // is checked again on later frames.
            if (AbreBrowser && !GameCore.Memoria.ProfileAtual.Fullscreen)
            {
                AbreBrowser = false;
                Program.AbreUrlBuy();
            }
            
            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;

            float tempo = 0;
            
            switch (EstadoPopUp)
            {
                case eEstadosPopUp.Entrando:
                    
                    // Growth phase. TEMPO_IMAGEM_GRANDE / ESCALA_MAX is about 181.8, so at 100 ms
                    // the scale is about 0.55 and at 200 ms it reaches 1.1.
                    if (Escala < ESCALA_MAX && TempoPassado <= TEMPO_IMAGEM_GRANDE)
                        Escala = MathHelper.Clamp(TempoPassado / (TEMPO_IMAGEM_GRANDE / ESCALA_MAX), 0, ESCALA_MAX);
                        
                    else if (Escala > ESCALA_ESTAVEL) 
                    {
                        // Shrink phase. The divisor 50 / 0.1 is about 500, so at 225 ms tempo is
                        // 0.05 and the scale is 1.05. From 250 ms the clamp holds it at 1.0.
                        tempo = ((float)TempoPassado - TEMPO_IMAGEM_GRANDE) / (TEMPO_IMAGEM_ESTAVEL / (ESCALA_MAX - ESCALA_ESTAVEL));
                        Escala = MathHelper.Clamp((ESCALA_MAX - tempo), ESCALA_ESTAVEL, ESCALA_MAX);
                    }

                    // This check comes after the scale update. The frame that crosses 250 ms
                    // therefore clamps the scale to ESCALA_ESTAVEL before the state changes.
                    if (TempoPassado >= TEMPO_IMAGEM_ESTAVEL + TEMPO_IMAGEM_GRANDE)
                        EstadoPopUp = eEstadosPopUp.Parado;

                    break;
                case eEstadosPopUp.Parado:
                    // Returning here skips the cancel check for the frame in which the buy action
                    // fired.
                    if (InputPool.AcaoComprarJogo(false))
                    {
                        Program.AbreUrlBuy();
                        return;
                    }
                    
                    // Leaves when the player cancels, or at once when the game is not a trial.
                    // Saida is cleared before Origem is passed to Sair.
                    if (InputPool.AcaoCancelar(false) || !IsTrial)
                    {
                        Saida = null;
                        Sair(Origem);
                    }
                    break;
                default:
                    break;

            }


        }

        #endregion Updates

        #region Draw

        protected override void OnDraw()
        {
            base.OnDraw();

            if (Estado == EstadoTela.Normal)
                TelaPool.FundoCidade.Draw(EstadoTela.Normal);
            
            Origem.Draw(EstadoTela.Normal);
            
            SprBatch.Begin(SpriteBlendMode.AlphaBlend);
            // Subtracting half the scaled size keeps the art centred at any scale. For example, on
            // an 800-wide viewport a 400-wide texture at scale 0.5 is placed at x = 400 - 100 =
            // 300.
            SprBatch.Draw(TxPopUp, Vp.Trans(GraphicsViewPort.Width / 2 - Escala * TxPopUp.Width / 2, GraphicsViewPort.Height / 2 - Escala * TxPopUp.Height / 2), null, Color.White, 0,
                Vector2.Zero, Escala, SpriteEffects.None, 0);
            
            switch ((eOpcoesDemo)IdxOpcaoSel)
            {
                case eOpcoesDemo.BuyNow:
                    SprBatch.Draw(TxBuyNow, Vp.Trans(PosBuyNow), Color.White);
                    break;

                case eOpcoesDemo.Back:
                    SprBatch.Draw(TxBack, Vp.Trans(PosBack), Color.White);
                    break;
                default:
                    break;
            }

            SprBatch.End();

        }

        #endregion Drawn

    }
}
