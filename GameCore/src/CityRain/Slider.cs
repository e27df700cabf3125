/*
 * Draws a stepped slider made of a bar, a knob and the selected value from a fixed list given at
 * construction. Avancar and Voltar move one step within the list's bounds and shift the knob by a
 * fixed pixel step. Valor reads the current number.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CityRain
{
    class Slider : Microsoft.Xna.Framework.DrawableGameComponent , IChangeable
    {
        SpriteBatch spriteBatch;
        Texture2D bar;
        Texture2D slider;
        Vector2 posicao;
        Vector2 posicaoSlider;
        SpriteFont font;
        float divisor;
        float[] numeros;
        int indiceAtual;

        internal Slider(Game game, 
            Texture2D bar, 
            Texture2D slider,
            Vector2 posicao,
            SpriteFont font,
            SpriteBatch spriteBatch,
            params float[] numeros)
            : base (game)
        {
            this.posicao = posicao;
            this.bar = bar;
            this.slider = slider;
            this.font = font;
            this.spriteBatch = spriteBatch;
            this.numeros = numeros;

            // Both operands are ints, so this is integer division. A 200-pixel bar with three
            // values gives a 100-pixel step, while 250 pixels with four values gives 83.
            this.divisor = bar.Width / (numeros.Length-1);
            this.posicaoSlider.X = posicao.X;
            // The knob is drawn with its centre as origin, so it starts centred on the bar's left
            // edge.
            this.posicaoSlider.Y = posicao.Y - slider.Height / 2;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(bar, posicao, Color.White);
            spriteBatch.Draw(slider, posicaoSlider,
                null,
                Color.White,
                0.0f,
                new Vector2(slider.Width / 2, slider.Height / 2),
                1.0f,
                SpriteEffects.None,
                0.0f
                );
            // Invariant culture keeps the decimal point the same on any system locale. The label
            // sits 20 pixels in from the bar's right end and 10 pixels below it.
            spriteBatch.DrawString(font, numeros[indiceAtual].ToString(System.Globalization.CultureInfo.InvariantCulture),
                new Vector2(posicao.X + bar.Width - 20, posicao.Y + bar.Height + 10), Color.White);
                

            spriteBatch.End();

            base.Draw(gameTime);
        }

        public void Avancar()
        {
            // The index starts at zero, so the first value is selected at first. At the last
            // value, further calls do nothing.
            if (indiceAtual < numeros.Length - 1)
            {
                posicaoSlider.X += divisor;
                indiceAtual++;
            }
        }

        public void Voltar()
        {
            if (indiceAtual > 0)
            {
                posicaoSlider.X -= divisor;
                indiceAtual--;
            }
        }

        public float Valor
        {
            get
            {
                return numeros[indiceAtual];
            }
        }

    }
}
