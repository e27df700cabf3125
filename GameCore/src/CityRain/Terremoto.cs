/*
 * Plays an earthquake screen over the running game. On entry it starts the pieces jumping, plays
 * the disaster sound (which ducks the music) and signals the input pool. After 6500 ms of updates
 * it signals the end, applies the first pending disaster's consequences and leaves. On exit it
 * stops the jumps and restores volume through aplicaSom. Each frame draws the playing field with
 * the menu on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameCore;

namespace CityRain
{
    class Terremoto : TelaCityRain
    {
        #region Variáveis
        /// <summary>
        /// Earthquake length in milliseconds of game time.
        /// </summary>
        const int DURACAO_TERREMOTO = 6500;
        const int HIBERNACAO_MAX = 100;
        const int ALTURA_PULO = 5;
        int TempoPassado;
        #endregion

        #region Constructor
        internal Terremoto(CityRain game) : base(game) 
        {
            EstadoJogo = GameStates.Terremoto;
            OnIniciarEntrada += new PeldaDor.Tela.OnEvento(Terremoto_OnIniciarEntrada);
            OnFimSaida += new PeldaDor.Tela.OnEvento(Terremoto_OnFimSaida);
        }

        void Terremoto_OnIniciarEntrada()
        {
            SaltoPool.ComecarPulos(HIBERNACAO_MAX);
            SaltoPool.AlturaPulo = ALTURA_PULO;
            TempoPassado = 0;

            Sound.TocarSomDesastre();
            InputPool.AcaoInicioTerremoto();
        }

        void Terremoto_OnFimSaida()
        {
            SaltoPool.TerminarPulos();
            Sound.aplicaSom();
        }
        #endregion


        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            // Checked before adding this frame's time, so the exit happens on the first update
            // after at least 6500 ms have accumulated. The input pool learns the quake has ended
            // before the consequences are applied.
            if (TempoPassado >= DURACAO_TERREMOTO)
            {
                InputPool.AcaoFimTerremoto();
                // In BlockMania the first new disaster is cast to GameCore.Terremoto and uses
                // consequenciasEX instead of the general consequencias.
                if (GameCore.Mundo.CenarioAtual is GameCore.BlockMania)
                {
                    ((GameCore.Terremoto)GameCore.Mundo.NovosDesastres[0])
                        .consequenciasEX();
                    Sair(null);

                }
                else
                {
                    Mundo.NovosDesastres[0].consequencias();
                    Sair(null);
                }
            }

            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
        }

        protected override void OnDraw()
        {
            base.OnDraw();
            DrawPlaying(GraphicsViewPort);

            SprBatch.Begin(
                SpriteBlendMode.AlphaBlend,
                SpriteSortMode.Deferred,
                SaveStateMode.None);
            DesenhaMenu();
            SprBatch.End();
        }
    }
}
