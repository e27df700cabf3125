/*
 * Draws a ranking table of names and scores inside a parent Statistics screen, scaled by the
 * parent's Ratio. LstRanking is assigned from outside and must be set before the first draw, since
 * the loop reads its Count. Rows go in reverse list order, so the last entry appears on top.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor.Mouse;
using PeldaDor;

namespace CityRain
{
    class Statistics_Rankings : TelaCityRain
    {
        static readonly Vector2 POS_INICIO_NOME = new Vector2(120, 50);
        static readonly Vector2 POS_INICIO_SCORE = new Vector2(440, POS_INICIO_NOME.Y);
        const int ESPACO_NOMES = 30;
        internal List<Rank> LstRanking { get; set; }
        Statistics TelaPai;

        SpriteFont FtRanking;

        internal Statistics_Rankings(CityRain game, Statistics telaPai)
            : base(game)
        {
            FtRanking = Content.Load<SpriteFont>("Contents\\Fonts\\Ranking");
            this.TelaPai = telaPai;
        }

        protected override void OnDraw()
        {
            base.OnDraw();
            float ratio = TelaPai.Ratio();
            SprBatch.Begin(SpriteBlendMode.AlphaBlend);
            Vector2 pos;
            for (int i = 0; i < LstRanking.Count; i++)
            {
                int y = LstRanking.Count - 1 - i;
                pos = POS_INICIO_NOME * new Vector2(ratio, ratio);
                // Base positions and row spacing are all multiplied by ratio. With ratio 0.5, the
                // third row (i = 2) sits at y = 25 + 30 = 55.
                pos.Y += i * ESPACO_NOMES * ratio;
                SprBatch.DrawString(FtRanking, LstRanking[y].nome, Vp.Trans(pos), Color.White, 0, Vector2.Zero,
                    ratio, SpriteEffects.None, 0);

                pos = POS_INICIO_SCORE * new Vector2(ratio, ratio);
                pos.Y += i * ESPACO_NOMES * ratio;
                string txt = LstRanking[y].score.ToString();
                // Moves the score left by its unscaled measured width, so the text ends near the
                // scaled score column.
                pos.X -= FtRanking.MeasureString(txt).X;
                SprBatch.DrawString(FtRanking, txt, Vp.Trans(pos), Color.White, 0, Vector2.Zero,
                    ratio, SpriteEffects.None, 0);
            }

            SprBatch.End();
        }
    }
}
