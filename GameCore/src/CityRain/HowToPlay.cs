/*
 * Runs a three-page help screen inside a centred frame, with Back, Next and Play buttons. Only the
 * current page is updated and drawn. Confirm moves forward, or leaves from the last page, and
 * cancel moves back. The entry and exit fades record which game states they connect. This depends
 * on whether the screen was opened from the main menu (Origem null, using EstadoOrigem) or from
 * another screen.
 */
#region Libraries

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameCore;
using PeldaDor.Mouse;
using PeldaDor;

#endregion

namespace CityRain
{
    #region HpwTo/Page/Back/Next

    class HowToPlay : TelaCityRain
    {
        #region Constants

        enum eSubTela
        {
            Pagina1,
            Pagina2,
            Pagina3,
            TOTAL,
        }

        enum eOpcoes
        {
            BotaoDir,
            BotaoEsq,
            Fechar,

        }

        /// <summary>
        /// These positions are relative to the frame, because OnDraw shifts Vp by PosFrame before
        /// drawing the buttons. Play takes the place of Next on the last page.
        /// </summary>
        private static readonly Vector2 POS_NEXT  = new Vector2(665,542);
        private static readonly Vector2 POS_BACK  = new Vector2(13,542);
        private static readonly Vector2 POS_PLAY  = POS_NEXT;

        const int MOUSE_STATE = 0;

        #endregion

        #region Fields

        #region Sprite

        private Texture2D TxNext;
        private Texture2D TxBack;
        private Texture2D TxPlay;

        private Vector2 PosFrame;
        private Texture2D TxFrame;

        #endregion

        #region Menu

        private int IdxSubTelaAtual;

        #endregion

        #region Mouse
        private MouseControl MousePool;


        #endregion

        #region Fade

        private TransicaoFade TelaEntrada;
        private TransicaoFade TelaSaida;

        #endregion

        #endregion

        #region Properties

        internal GameStates EstadoOrigem { get; set; }

        /// <summary>
        /// Indexed by eSubTela. TOTAL sizes the array at 3, so valid indexes are 0 to 2.
        /// </summary>
        private Tela [] Paginas = new Tela[(int)eSubTela.TOTAL];

        #endregion

        #region Constructors
        internal HowToPlay(CityRain game)
            : base(game)
        {
            EstadoJogo = GameStates.HowTo;

            // Both fades are kept in fields so their from and to states can be set again on each
            // entry and exit.
            TelaEntrada = new TransicaoFade(game);
            TelaSaida = new TransicaoFade(game);
            Entrada = TelaEntrada;
            Saida = TelaSaida;

            #region Carregar Sprites

            TxFrame = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("HowToPlay\\box"));
            PosFrame = new Vector2(CityRain.CentralizaSpriteEmX(TxFrame.Width), CityRain.CentralizaSpriteEmY(TxFrame.Height));

            TxBack = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("HowToPlay\\Back"));
            TxNext = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("HowToPlay\\Next"));
            TxPlay = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("HowToPlay\\Play"));


            #endregion

            #region Criar paginas

            Paginas[(int)eSubTela.Pagina1] = new HowToPlay_Pagina1(game);
            Paginas[(int)eSubTela.Pagina2] = new HowToPlay_Pagina2(game);
            Paginas[(int)eSubTela.Pagina3] = new HowToPlay_Pagina3(game);

            #endregion

            MousePool = new MouseControl();
            MousePool.CriaState(MOUSE_STATE);

            OnIniciarEntrada += new OnEvento(HowToPlay_OnIniciarEntrada);
        }



        #endregion

        #region OnIniciarEntrada
        /// <summary>
        /// Every entry restarts at the first page. The fade is told it runs from the calling
        /// screen's state into HowTo, which requires any non-null Origem to be a TelaCityRain.
        /// </summary>
        void HowToPlay_OnIniciarEntrada()
        {
            IdxSubTelaAtual = (int)eSubTela.Pagina1;

            if (Origem == null) //Se vier do menu principal...
                TelaEntrada.SalvaEstadoParaTx(GameStates.HowTo, EstadoOrigem);
            else
                TelaEntrada.SalvaEstadoParaTx(GameStates.HowTo, ((TelaCityRain)Origem).EstadoJogo);


        }
        #endregion

        #region Updates

        protected override void OnUpdate(GameTime gameTime)
        {

            base.OnUpdate(gameTime);

            Paginas[IdxSubTelaAtual].Update(gameTime, EstadoTela.Normal);

            // On the last page confirm leaves the screen; on any other page it moves forward.
            if (InputPool.AcaoConfirma(false))
            {
                if (IdxSubTelaAtual == (int)eSubTela.Pagina3)
                    SairTela();
                else
                    ProximaPagina();
            }
            else if (InputPool.AcaoCancelar(false))
                VoltaPagina();
            
        }

        /// <summary>
        /// From the main menu the fade goes back to EstadoOrigem. Otherwise the intro briefing's
        /// entry handler runs first, and the fade targets Playing.
        /// </summary>
        private void SairTela()
        {
            if (Origem == null)//Se vier do menu principal...
                TelaSaida.SalvaEstadoParaTx(EstadoOrigem, GameStates.HowTo);
            else
            {
                TelaPool.IntroBriefing.IntroBriefing_OnIniciarEntrada();
                TelaSaida.SalvaEstadoParaTx(GameStates.Playing, GameStates.HowTo);
            }
            

            Sair(null);
            
        }


        /// <summary>
        /// Clamped to the last page, so an extra call stays on page 3 instead of indexing past the
        /// array.
        /// </summary>
        private void ProximaPagina()
        {
            IdxSubTelaAtual++;
            if(IdxSubTelaAtual >= (int)eSubTela.TOTAL)
                IdxSubTelaAtual = (int)eSubTela.TOTAL -1;
            
        }


        /// <summary>
        /// Cancel on the first page stays there rather than leaving the screen.
        /// </summary>
        private void VoltaPagina()
        {
            IdxSubTelaAtual--;
            if (IdxSubTelaAtual < 0)
                IdxSubTelaAtual = 0;

        }



        #endregion

        #region Draw

        protected override void OnDraw()
        {
            base.OnDraw();

            SprBatch.Begin(SpriteBlendMode.AlphaBlend);

            SprBatch.Draw(TxFrame, Vp.Trans(PosFrame), Color.White); 
           

            Paginas[IdxSubTelaAtual].Draw(EstadoTela.Normal);

            // The viewport offset is saved and restored around the shift, so the frame offset
            // applies only to the buttons.
            Vp.SalvarEstado();
 
            Vp.X += (int)PosFrame.X; Vp.Y += (int)PosFrame.Y; 
            
            // Back is hidden on the first page, since VoltaPagina cannot go lower.
            if(IdxSubTelaAtual != (int)eSubTela.Pagina1)
                SprBatch.Draw(TxBack, Vp.Trans(POS_BACK), Color.White);

            if(IdxSubTelaAtual != (int) eSubTela.Pagina3)
                SprBatch.Draw(TxNext, Vp.Trans(POS_NEXT), Color.White);
            else
                SprBatch.Draw(TxPlay, Vp.Trans(POS_PLAY), Color.White);


            

            SprBatch.End();

            Vp.RecuperarEstado();

        }


        #endregion


    }
    #endregion Inicio do Tutorial
}
