using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor;

namespace CityRain
{
    /// <summary>
    /// transição que faz fade.
    /// </summary>
    internal class TransicaoFade : TelaCityRain
    {
        /// <summary>
        /// tempo em milissegundos que demora o fade.
        /// </summary>
        const int TEMPO_FADE = 500;

        /// <summary>
        /// indica se deu um errinho para capturar as telas para a memória da placa.
        /// </summary>
        private static bool FalhaFade = false;

        /// <summary>
        /// estado em que o fade em uma determinada etapa da transição se encontra
        /// </summary>
        private eEstadoFade EstadoFade = eEstadoFade.FadeOut;

        /// <summary>
        /// representa quanto tempo já se passou.
        /// </summary>
        private int TempoPassado;

        /// <summary>
        /// cor a ser utilizada para fazer o fade out
        /// </summary>
        private Color CorFade;

        /// <summary>
        /// textura que guarda a captura da tela anterior.
        /// </summary>
        internal Texture2D TxFadeIn { get; set; }

        /// <summary>
        /// textura que guarda a captura da tela sendo entrada.
        /// </summary>
        internal Texture2D TxFadeOut { get; set; }
        /// <summary>
        /// construtor.
        /// </summary>
        /// <param name="game">jogo que contem esta tela</param>
        internal TransicaoFade(CityRain game)
            : base(game)
        {
            OnIniciarEntrada += new OnEvento(DicasJogo_Saida_OnIniciarEntrada);
        }

        /// <summary>
        /// evento inicialização do fade.
        /// </summary>
        private void DicasJogo_Saida_OnIniciarEntrada()
        {
            EstadoFade = eEstadoFade.FadeOut;
        }

        /// <summary>
        /// faz update da tela atual, verificando se o tempo acabou.
        /// </summary>
        /// <param name="gameTime">gameTime</param>
        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            // FalhaFade is static, so once a capture has failed every fade instance skips straight
            // to Sair for the rest of the run.
            if (FalhaFade)
            {
                Sair();
                return;
            }

            // Time only accumulates in milliseconds of the frame; each phase lasts a little over
            // TEMPO_FADE because the switch fires only when TempoPassado exceeds 500.
            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;

            switch (EstadoFade)
            {
                case eEstadoFade.FadeOut:
                    // Alpha goes from 1 down to 0 over the phase, e.g. at 250 ms RegraDe3(500, 1,
                    // 250) gives 0.5, so alpha is 0.5.
                    CorFade = new Color(Color.White, 1 - CityRain.RegraDe3(TEMPO_FADE, 1, TempoPassado));
                    if (TempoPassado > TEMPO_FADE)
                    {
                        EstadoFade = eEstadoFade.FadeIn;
                        // Resetting to zero lets the FadeIn phase run its own 500 ms from the
                        // start.
                        TempoPassado = 0;
                    }
                    break;
                case eEstadoFade.FadeIn:
                    CorFade = new Color(Color.White, CityRain.RegraDe3(TEMPO_FADE, 1, TempoPassado));
                    if (TempoPassado > TEMPO_FADE)
                    {
                        // State goes back to FadeOut so the same instance can be reused on its
                        // next entry, which also resets it in the entry event.
                        EstadoFade = eEstadoFade.FadeOut;
                        TempoPassado = 0;
                        //sair depois que acabar de desenhar
                        Sair();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// desenha a captura da tela da etapa atual do fade.
        /// </summary>
        protected override void OnDraw()
        {
            base.OnDraw();

            if (FalhaFade)
                return;

            // Alpha blending is required so the CorFade alpha actually fades the captured texture.
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            switch (EstadoFade)
            {
                case eEstadoFade.FadeOut:
                    SprBatch.Draw(TxFadeOut, Vp.Trans(Vector2.Zero), CorFade);
                    break;
                case eEstadoFade.FadeIn:
                    SprBatch.Draw(TxFadeIn, Vp.Trans(Vector2.Zero), CorFade);
                    break;
            }

            SprBatch.End();
        }

        /// <summary>
        /// Must be called before this screen is shown; Draw uses TxFadeIn and TxFadeOut without a
        /// null check.
        /// </summary>
        internal void SalvaEstadoParaTx(GameStates fadeIn, GameStates fadeOut)
        {
            if (FalhaFade)
                return;

            try
            {
                TxFadeIn = TelaParaTexture(fadeIn);
                TxFadeOut = TelaParaTexture(fadeOut);
            }
            catch (Microsoft.Xna.Framework.Graphics.OutOfVideoMemoryException)
            {
                // Running out of video memory disables fades permanently instead of crashing, and
                // screens change with no transition.
                FalhaFade = true;
            }
        }

        /// <summary>
        /// enum que representa o estado do fade
        /// </summary>
        private enum eEstadoFade
        {
            /// <summary>
            /// indica que será necessário fazer fadeout
            /// </summary>
            FadeOut,

            /// <summary>
            /// indica que será necessários fazer fadein
            /// </summary>
            FadeIn
        }
    }
}
