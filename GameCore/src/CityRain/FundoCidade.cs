/*
 * Draws a three-layer scrolling skyline by tiling one building texture per layer. Each layer is
 * scaled by its RATIO_FUNDOS entry times RatioGeral. While Animar is set, OnUpdate moves each
 * layer's horizontal offset in PosX at VelBase times the same ratio. OnDraw shifts the viewport by
 * that offset for each layer and tiles the texture across 3 × 1024 units, bottom-aligned at 720.
 * The three preset methods set scale, speed and offsets together and all turn animation off.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace CityRain
{
    class FundoCidade : TelaCityRain
    {
        private const int QT_CAMADAS_FUNDO = 3;
        /// <summary>
        /// Each ratio is both the layer's scale and its speed multiplier, so the last layer (0.25)
        /// is drawn largest and moves fastest.
        /// </summary>
        private static readonly float[] RATIO_FUNDOS = { 0.05f, 0.10f, 0.25f};

        float[] PosX = new float[QT_CAMADAS_FUNDO];
        Texture2D TxFundoPredios;

        float _ratioGeral;
        private bool _animar;
        private float _velBase;

        internal float VelBase
        {
            get { return _velBase; }
            set { _velBase = value; }
        }

        internal bool Animar
        {
            get { return _animar; }
            set { _animar = value; }
        }

        internal float RatioGeral
        {
            get { return _ratioGeral; }
            set { _ratioGeral = value; }
        }

        internal FundoCidade(CityRain game) : base(game)
        {
            TxFundoPredios = Content.Load<Texture2D>("Contents\\Textures\\FundoPredios");

            RatioGeral = 1;
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            if (Animar)
            {
                for (int i = 0; i < QT_CAMADAS_FUNDO; i++)
                {
                    // Offsets only accumulate while Animar is true, and all three presets below
                    // clear it.
                    PosX[i] += CityRain.RegraDe3(1, VelCamada(i), gameTime.ElapsedGameTime.Milliseconds);
                }
            }
        }

        private float VelCamada(int idx)
        {
            // With VelBase 2.048, layer 1 moves at 2.048 × 0.10 = 0.2048.
            return VelBase * RATIO_FUNDOS[idx];
        }

        #region Draw
        protected override void OnDraw()
        {
            base.OnDraw();
            // Grande
            SprBatch.Begin(SpriteBlendMode.AlphaBlend);
            {
                for (int z = 0; z < QT_CAMADAS_FUNDO; z++)
                {
                    // The per-layer X shift sits between SalvarEstado and RecuperarEstado, so one
                    // layer's offset does not add onto the next layer's.
                    Vp.SalvarEstado();
                    // Onde aparece primeiro
                    Vp.X -= (int)(PosX[z]) + 1024;

                    int posFundo;

                    // Tile width is Width × ratio × RatioGeral; for a 1000-wide texture on layer 0
                    // at RatioGeral 1 that is 50. The loop stops one tile short of 3072, and the
                    // extra call after it draws the last tile that covers the remainder.
                    for (posFundo = 0; posFundo < 1024 * 3-TxFundoPredios.Width * RATIO_FUNDOS[z]*RatioGeral; posFundo += (int)(TxFundoPredios.Width * RATIO_FUNDOS[z] * RatioGeral))
                    {
                        DrawFundo(posFundo,z);
                    }
                    DrawFundo(posFundo, z);

                    Vp.RecuperarEstado();
                }
            }
            SprBatch.End();
        }
        private void DrawFundo(int pos, int index)
        {
            // The y position subtracts the scaled height from 720, so every layer's bottom edge
            // sits on the same line whatever its scale.
            SprBatch.Draw(TxFundoPredios,
                                Vp.Trans(pos, 720 - (int)(TxFundoPredios.Height * RATIO_FUNDOS[index]*RatioGeral)),
                                null,
                                Color.White,
                                0,
                                Vector2.Zero,
                                RATIO_FUNDOS[index]*RatioGeral,
                                SpriteEffects.None,
                                0);
        }
        #endregion

        /// <summary>
        /// Reversed direction (negative speed and offsets) with a larger scale. The offsets keep
        /// the 1:2:5 proportion of the layer ratios: 49.152, 98.304 and 245.76.
        /// </summary>
        internal void SetarTerceiraPlacas()
        {
            RatioGeral = 1.4095993F;

            _velBase = -2.048F;

            PosX[0] = -49.152023F;
            PosX[1] = -98.30405F;
            PosX[2] = -245.76006F;

            Animar = false;
        }

        internal void Reiniciar()
        {
            RatioGeral = 1;

            _velBase = 2.048F;

            // Starting offsets again roughly follow the 1:2:5 layer proportion.
            PosX[0] = 52.48f;
            PosX[1] = 104.85764f;
            PosX[2] = 262.144f;

            Animar = false;
        }

        internal void SetarLoading()
        {
            RatioGeral = 1;

            _velBase = 2.048F;

            // Zeroes every layer's offset, unlike the other two presets.
            PosX[0] = PosX[1] = PosX[2] = 0;

            Animar = false;
        }
    }
}
