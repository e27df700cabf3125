/*
 * Shows one centered instruction image for the Blockmania mode and leaves it on any confirm or
 * cancel input. The constructor loads and centers the texture, builds a mouse hit area for a close
 * button placed relative to that image, and wires the entry and exit fades. On each entry, the
 * entry fade records this state paired with MenuPlay. Leaving starts the game music, records
 * Playing paired with this state on the exit fade and calls Sair.
 */
using Microsoft.Xna.Framework;
using PeldaDor.Mouse;
using GameCore;
using Microsoft.Xna.Framework.Graphics;

namespace CityRain
{
    class Blockmania_HowToPlay : TelaCityRain
    {
        Texture2D TxHowToPlay;
        Vector2 PosImagem;
        const int MOUSE_STATE = 1;
        const int MOUSE_FECHA=2;
        /// <summary>
        /// Close-button area in image coordinates. The constructor shifts it by PosImagem, so an
        /// image drawn at (12, 40) puts the area at (754, 48, 35, 31).
        /// </summary>
        static readonly Rectangle RECT_MOUSE_FECHA = new Rectangle(742,8,35,31);
        MouseControl MousePool = new MouseControl();

        TransicaoFade TelaEntrada, TelaSaida;

        internal Blockmania_HowToPlay(CityRain game) : base(game)
        {

            EstadoJogo = GameStates.BlockMania_HowToPlay;
            //Obter a imagem
            TxHowToPlay = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Blockmania\\HowToPlay"));

            TelaEntrada = new TransicaoFade(game);
            TelaSaida = new TransicaoFade(game);

            OnIniciarEntrada += new OnEvento(Blockmania_HowToPlay_OnIniciarEntrada);

            //centralizar imagem
            PosImagem = new Vector2(CityRain.CentralizaSpriteEmX(TxHowToPlay.Width), CityRain.CentralizaSpriteEmY(TxHowToPlay.Height));

            //Obter mouse
            MousePool = new MouseControl();
            MousePool.CriaState(MOUSE_STATE);            
            // This must come after PosImagem is computed, because the offset needs the centered
            // position. Rectangle is a struct, so the static field keeps its unshifted values.
            Rectangle rect = RECT_MOUSE_FECHA;
            rect.X += (int)PosImagem.X;
            rect.Y += (int)PosImagem.Y;
            MousePool.AddRect(MOUSE_STATE, rect, MOUSE_FECHA);
            Saida = TelaSaida;
            Entrada = TelaEntrada;
        }

        void Blockmania_HowToPlay_OnIniciarEntrada()
        {
            TelaEntrada.SalvaEstadoParaTx(EstadoJogo, GameStates.MenuPlay);

        }
        
        protected override void OnDraw()
        {
            base.OnDraw();

            SprBatch.Begin(SpriteBlendMode.AlphaBlend);
            SprBatch.Draw(TxHowToPlay, PosImagem, Color.White);
            SprBatch.End();
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);


            // Confirm and cancel both lead to the same exit path.
            if (InputPool.AcaoConfirma(false) )
            {
                SairTela();
               
            }
            else if(InputPool.AcaoCancelar(false)  )
            {
                SairTela();
            }

        }

        private void SairTela()
        {
            SomPool.TocarMusicaJogo();
            TelaSaida.SalvaEstadoParaTx(GameStates.Playing,EstadoJogo);
            Sair(null);
        
        }
    }
}
