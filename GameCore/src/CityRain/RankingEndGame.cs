/*
 * Overlay that shows an online rank number over a badge texture in two phases. First the badge
 * grows to 1.1x and settles back to 1.0x, then the number fades in over 200 ms. Update and draw do
 * nothing while ResRankOnline is -1, and the VerificaRankOnline methods shown only ever set it to
 * -1 or leave it unchanged. InicializaVariaveis restarts the animation but keeps ResRankOnline.
 */
using GameCore;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CityRain
{
    class RankingEndGame : TelaCityRain
    {
        /// <summary>
        /// Phases run in declaration order. Parado ends all further changes.
        /// </summary>
        internal enum eEstadosRanking
        {
            Entrando = 0,
            Fading,
            Parado
        }

        const float ESCALA_MAX = 1.1f;
        const float ESCALA_ESTAVEL = 1.0f;
        /// <summary>
        /// Durations in milliseconds: 300 to grow, 30 to settle and 200 to fade.
        /// </summary>
        const int TEMPO_IMAGEM_GRANDE = 300;
        const int TEMPO_IMAGEM_ESTAVEL = 30;
        const int TEMPO_FADE = 200;

        #region VARIAVEIS
        Texture2D TxRankOnline;
        SpriteFont FtRanking;

        internal float Escala;
        internal float FadeCor;
        /// <summary>
        /// -1 means there is no rank to show, and it gates both OnUpdate and OnDraw.
        /// </summary>
        internal int ResRankOnline;
        internal int TempoPassado;
        internal eEstadosRanking EstadoRanking;
        #endregion

        #region RANK ONLINE
        internal void VerificaRankOnline_BlockMania()
        {
            // Only the BlockMania scenario is cleared here; other scenarios keep the current
            // value.
            if (Mundo.CenarioAtual is BlockMania)
            {
                ResRankOnline = -1;
            }
        }

        internal void VerificaRankOnline_QuickPlay()
        {
            ResRankOnline = -1;
        }

        internal void VerificaRankOnline_Campanha()
        {
        }
        #endregion

        #region FUNÇÕES GERAIS
        internal RankingEndGame(CityRain game)
            : base(game)
        {
            TxRankOnline = Content.Load<Texture2D>(Mundo.Textos.GetSprite("QuickPlay\\Report\\onlineRanking"));
            FtRanking = Content.Load<SpriteFont>("Contents\\Fonts\\QuickPlayRank");
            ResRankOnline = -1;
            TempoPassado = 0;
            Escala = 0;
            FadeCor = 0;
            EstadoRanking = eEstadosRanking.Entrando;
        }

        internal void InicializaVariaveis()
        {
            TempoPassado = 0;
            Escala = 0;
            FadeCor = 0;
            EstadoRanking = eEstadosRanking.Entrando;
        }
        #endregion

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);
            if (ResRankOnline != -1)
            {
                TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
                if (EstadoRanking == eEstadosRanking.Entrando)
                {
                    if (Escala < ESCALA_MAX && TempoPassado <= TEMPO_IMAGEM_GRANDE)
                    {
                        // Scale is elapsed time × 1.1 / 300, reaching 1.1 at 300 ms. For example,
                        // 150 ms gives 0.55.
                        Escala = MathHelper.Clamp(TempoPassado / (TEMPO_IMAGEM_GRANDE / ESCALA_MAX), 0, ESCALA_MAX);
                    }
                    else if (Escala > ESCALA_ESTAVEL)
                    {
                        // Past 300 ms the scale drops by (t - 300) / 300, so it goes from 1.1 to
                        // 1.0 in 30 ms. For example, 315 ms gives 1.05.
                        float reducao = (TempoPassado - (float)TEMPO_IMAGEM_GRANDE) / (TEMPO_IMAGEM_ESTAVEL / (ESCALA_MAX - ESCALA_ESTAVEL));
                        Escala = MathHelper.Clamp(ESCALA_MAX - reducao, ESCALA_ESTAVEL, ESCALA_MAX);
                    }
                    else
                    {
                        // This branch is reached once the clamp pins the scale at 1.0. The clock
                        // resets so the fade starts from zero.
                        EstadoRanking = eEstadosRanking.Fading;
                        TempoPassado = 0;
                    }
                }
                else if (EstadoRanking == eEstadosRanking.Fading)
                {
                    // Text alpha is elapsed time / 200, clamped to 0..1. For example, 100 ms gives
                    // 0.5.
                    FadeCor = MathHelper.Clamp(TempoPassado / (float)TEMPO_FADE, 0, 1);
                    if (FadeCor >= 1)
                    {
                        EstadoRanking = eEstadosRanking.Parado;
                    }
                }
            }
        }

        protected override void OnDraw()
        {
            base.OnDraw();
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            if (ResRankOnline != -1)
            {
                Vector2 tamImagem = new Vector2();
                tamImagem.X = TxRankOnline.Width * Escala;
                tamImagem.Y = TxRankOnline.Height * Escala;
                // Position comes from CentralizaEmPonto, given the scaled size and the translated
                // midpoint of the texture's unscaled size.
                SprBatch.Draw(TxRankOnline,
                    CityRain.CentralizaEmPonto(tamImagem, Vp.Trans(TxRankOnline.Width / 2, TxRankOnline.Height / 2)),
                    null, Color.White, 0, Vector2.Zero, Escala, SpriteEffects.None, 0);

                Vector2 tamTexto = FtRanking.MeasureString(ResRankOnline.ToString());
                Vector2 posTexto = new Vector2();
                // The number is centred on the texture midpoint and then moved 20 pixels up and
                // left. It is drawn black with FadeCor as alpha.
                posTexto.X = TxRankOnline.Width / 2 - tamTexto.X / 2 - 20;
                posTexto.Y = TxRankOnline.Height / 2 - tamTexto.Y / 2 - 20;
                SprBatch.DrawString(FtRanking, ResRankOnline.ToString(), Vp.Trans(posTexto), new Color(0f, 0f, 0f, FadeCor));
            }
            SprBatch.End();
        }
    }
}
