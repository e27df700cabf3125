/*
 * Text entry screen that draws its current string at a fixed point, with a blinking underscore
 * cursor after it, and edits that string from keyboard input on each update. OnUpdate adds up the
 * elapsed milliseconds to flip the cursor's visibility. It appends a space while the text is under
 * MaxLength and removes the last character on Back. OnDraw measures the text width to place the
 * cursor right after the last character.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace CityRain
{
    class CaixaTexto : TelaCityRain
    {
        const string LETRA = "W";
        const string UNDERLINE = "_";
        /// <summary>
        /// The cursor flips once TempoCursor exceeds this many milliseconds, so each visible or
        /// hidden phase lasts just over 200 ms.
        /// </summary>
        const int VELC_PISCA_CURSOR = 200;

        #region VARIAVEIS
        bool MostrandoCursor;
        int TempoCursor;

        private SpriteFont _fonte;
        internal string Texto { get { return _texto; } set { _texto = value; } }
        private Vector2 _pontoInicial;
        /// <summary>
        /// Until it is set, the default of 0 makes AtingiuLimite true for every text, so no space
        /// can be appended.
        /// </summary>
        private int _maxLength;
        private string _texto;
        internal int MaxLength { get { return _maxLength; } set { this._maxLength = value; } }
        internal SpriteFont Fonte { get { return _fonte; } set { _fonte = value; } }
        internal Vector2 PontoInicial { get { return _pontoInicial; } set { _pontoInicial = value; } }
        #endregion

        #region FUNÇÕES GERAIS
        internal CaixaTexto(CityRain game)
            : base(game)
        {
            _texto = "";
        }

        #endregion

        protected override void OnDraw()
        {
            base.OnDraw();
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            SprBatch.DrawString(_fonte, _texto, _pontoInicial, Color.White);
            if (MostrandoCursor)
            {
                // The cursor X is the measured text width and its Y is 1, added to the start
                // point. For example, text 80 wide drawn at (100,50) puts the underscore at
                // (180,51).
                Vector2 tamTexto = new Vector2(_fonte.MeasureString(_texto).X, 1);
                tamTexto += _pontoInicial;
                SprBatch.DrawString(_fonte, UNDERLINE, Vp.Trans(tamTexto), Color.White);
            }
            SprBatch.End();
        }

        protected override void  OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);
            #region InputPool
            TempoCursor += gameTime.ElapsedGameTime.Milliseconds;
            if (TempoCursor > VELC_PISCA_CURSOR)
            {
                MostrandoCursor = !MostrandoCursor;
                // The counter resets to zero instead of subtracting 200, so any time over the
                // threshold is dropped.
                TempoCursor = 0;
            }

            // Because this is an else-if chain, Space takes precedence over Back when both are
            // pressed in the same frame.
            if (InputPool.TeclaPressionada(Keys.Space))
            {
                if (!AtingiuLimite())
                {
                    _texto += " ";
                }
            }
            else if (InputPool.TeclaPressionada(Keys.Back))
            {
                if (_texto.Length > 0)
                {
                    // The length guard means Back on an empty string leaves it empty.
                    _texto = _texto.Substring(0, _texto.Length - 1);
                }
            }
            #endregion
        }

        private bool AtingiuLimite()
        {
            return _texto.Length >= this.MaxLength;
        }

    }
}
