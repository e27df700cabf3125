/*
 * Holds the main game's constants and per-frame state, with new-game setup, static layout and text
 * helpers, and the buy window that picks special pieces from a carousel. _updateBuy moves buyState
 * through UI_Appear, BottomBuildAppear, Final, BottomBuildDisappear and UI_Disappear, then back to
 * UI_Appear, with TempoPassado as the shared phase timer. _drawBuy reads the same state and timer
 * to turn elapsed time into the fade fractions passed to desenhaJanelaCompra. Selections live in
 * ListaEspeciaisSelecionadas against CaixaTemp, a provisional balance that
 * EfetuaComprasSelecionadas writes back to GameCore.Mundo.Caixa. NovoGame resets the animation
 * grid and loads the stage before play.
 */
using System;
using System.Collections.Generic;
//REFERENCIAS DO XNA
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

//REFERENCIAS DO GameLib 
using GameLib;

using Microsoft.Xna.Framework.Media;
using PeldaDor.Animacao;
using GameCore;

namespace CityRain
{
    internal partial class CityRain : Microsoft.Xna.Framework.Game
    {
        #region Variáveis
        //Opção de Arcade
        internal static bool IsTrial
        {
            // Read from Guide.IsTrialMode on every access rather than cached, so it reflects the
            // current licence state each time.
            get { return Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode; }
        }

        private Texture2D menuAbertura;
        private const string NOME_CONTAINER = "CityRain";
        private StorageContainer XboxContainer;
        private IAsyncResult ResultStorage;
        internal bool CancelouSignIn;
        internal Gamer GamePlayer;
        internal GamerProfile Profile;
        internal const string NOME_SEMJOGADOR = "Player";                
        private const string ARQ_POS_SPRITES = "Contents/{0}/PosSprites.dat";        
        private const int SENSIBILIDADE_ANALOG = 5;
        private const int MULTIPLICADOR_ANALOG = 12;
        private const int ACELERA_ANALOG = 500;
        private const double MARGEM_DIFF_RATIO = 0.15;
        
        /// <summary>
        /// The height and width below are what CentralizaSpriteEmX and CentralizaSpriteEmY centre
        /// against.
        /// </summary>
        internal const int SCREEN_HEIGHT = 720;
        internal const int SCREEN_WIDTH = 1024;        
        private const int NOTICIA_INTERVALO = 5000;
        internal const int ALTURA_BLOCO = 43;

        internal PosicaoSprites PosSprites;
        internal TelaManager TelaPool;

        private const int VEL_ANIM_RIO = 200; //velocidade do rio
        private const short TP_ANIM = 1000;
        private const int FRAMES_RIO = 19;
        internal const int SEM_SELECAO = -1;
        private int TempoSemNoticia;

        private Texture2D txLightShaftTopGreen;
        private Texture2D txLightShaftMiddleGreen;
        private Texture2D txLightShaftBottomGreen;
        private Texture2D txLightShaftTopRed;
        private Texture2D txLightShaftMiddleRed;
        private Texture2D txLightShaftBottomRed;

        private Texture2D TxCursor;
        private Viewport vpTotal;
        internal Viewport vpPadrao;
        private Viewport vpTrans; // Viewport para gerar transições

        internal GraphicsDeviceManager graphics;
        ContentManager content;
        private GameStates stateFila;

        private const int DeslocamentoY = -48; // Esse offset tira o primeiro bloco da área visivel
        private const int PASSO_X = 44;
        private const int PASSO_Y = 22;
        private const int PECA_LARGURA = 86;
        private const int PECA_ALTURA = 42;
        private const int alturaTotal = 52;
        private const int OFFSET_X = 470;

        /* Criação e remoção de crimes*/
        private const int TMP_RAIO_ATUACAO = 1000; //tempo do raio para a divisão de crimes

        private const int TEMPO_AUMENTAR_VELOCIDADE = 1500; //tempo de pressionar o botão para a aceleração como botão do controle.

        //BUY
        private const int AREA_MOUSE_LARGURA = 63;
        private const int AREA_MOUSE_ALTURA = 76;
        private const int TEMPO_INICIAR_REP_MOUSE = 200;
        private const int MAX_BUY_PIECES = 9;
        private const double INITIAL_ANGLE = 0.8;
        private const double DELTA_ANGLE = 0.19269908169872413;

        private const int UI_APPEAR_TIME = 300;
        private const int BUILD_APPEAR_TIME = 300;
        private const float SCALE_FACTOR = 0.671875F;

        //SLIDE SHOW
        private const int OPENING_TIME = 3500;
        private const int OPENING_FADE_TIME = 600;
        /// <summary>
        /// Evaluates to 2900 ms: the opening time less one fade length.
        /// </summary>
        private const int OPENING_FADE_OUT = (OPENING_TIME - OPENING_FADE_TIME);
        private const int OPENING_FADE_PAUSA = 100;
        /// <summary>
        /// Static and set by NovoGame from the stage height; see the worked example there.
        /// </summary>
        internal static int OffsetY;

        //VENTO - Número de segundos que o vento deixa de ser refletido no rio
        private const int FURACAO_TEMPO_ESCURECE = 200;
        private const int FURACAO_TEMPO_FOCO = 3500;
        private const int FURACAO_DURACAO = 10000;
        /// <summary>
        /// Evaluates to 8700 ms: the hurricane duration less 1300 ms.
        /// </summary>
        private const int FURACAO_MEIO_TEMPO = (FURACAO_DURACAO - 1300);
        private int TempoPassado;
        private const int FURACAO_DESLOC = 10;
        private int FuracaoSegs;

        //MISSAO E INICIAR
        private const int TEMPO_CATHERINE_SCALE = 200; //tempo pra ir do menor scale (0,5f) até o maior (0.65f)
        private const int TEMPO_CATHERINE_SCALE_VOLTA = (TEMPO_CATHERINE_SCALE / 2); //tempo pra ir do maior scale (0,65f) até o menor (0.5f)
        private const int TEMPO_TROCA_MISSAO_CLICK = 2000;
        private const int TEMPO_PISCA_MISSAO = 500;
        private const int TEMPO_MOSTRAR_OPCAO = 1000;
        private const int TEMPO_CARAC = 30;
        private const int MOUSE_INICIO_MISSAO_OK = 1;
        private const int MAX_POS_X_MESSAGEM = 5;
        private const int MIN_POS_X_MESSAGEM = -500;
        private const int MARGEM_TEXTO = 130;
        private const int MARGEM_DIREITA_TEXTO = 30;

        private int TimeNotiRest;
        internal InputHandler input;
        internal Sound Sound;
        private Noticia NoticiaAtual;
        private String NoticiaMensagem;

        internal SpriteBatch spriteBatch;
        private bool ChaveAcesso;

        float rotationAngle;
        float rotationIncrement;

        private Texture2D render;
        private Texture2D motionImage;
        private int indiceCompra;
        private Texture2D[] pecasJanelaCompra;
        private int caiuX;
        private int caiuY;
        /// <summary>
        /// No other method here uses it.
        /// </summary>
        private RenderTarget2D renderTarget;

        //QUEST
        Texture2D txGameWin;

        /////////////////////////////////
        //VARIAVEIS E METODOS INICIAR             
        SpriteFont font;
        SpriteFont fontPeq;
        SpriteFont fontCusto;
        private Carrousel CarrouselManager;
        internal InputPadrao InputPool;
        private PeldaDor.Mouse.MouseControl MousePool;
        private Color Cor;

        internal bool TerminouLoading;
        private Texture2D[] txLevel;
        /////////////////////////////////
        
        bool TrocaTextura;
        int TempoBtnClicked;
        CityRain.BuyStates buyState;

        #region MouseInGame
        //IN GAME
        int IdxMenuInGame;
        int MenuInGameX;
        int MenuInGameY;
        Texture2D TxMenuInGame;
        Texture2D TxMenuInGameSel;
        #endregion
        Vector2 PosMenuInGame;
        //Variando de -1 a 1 pra casado no sinal trocar lado das peças
        private int sinal;
        bool _TVAnalogica;
        ///////////////////
        //ANIMAÇAO FURACAO
        eEtapaFuracao EtapaFuracao;
        AnimacaoFixa AnimFuracao;
        Vector2 FuracaoPos;
        Vector2 FuracaoDest;
        Vector2 FuracaoVelo;
        Color FuracaoCor;
        //FIM VAR ANIM

        bool[] ListaEspeciaisSelecionadas;
        /// <summary>
        /// Provisional cash while buying: copied from Mundo.Caixa during UI_Appear, lowered or
        /// raised as items are toggled, and written back by EfetuaComprasSelecionadas.
        /// </summary>
        double CaixaTemp;
        /// <summary>
        /// True while at least one entry of ListaEspeciaisSelecionadas is set;
        /// AlteraListaSelecionadas recomputes it after every toggle.
        /// </summary>
        bool EspecialSelecionada;
        int TempoLeitura;
        int TempoMissaoClick;
        eMissaoClick MissaoClick;
        eMissaoAnim CatherineEstado;

        SpriteFont Aldo_14;

        SpriteFont FonteTitulo;
        SpriteFont FonteDescricao;
        SpriteFont FonteCaracteristicas;
        SpriteFont FonteDinheiro;

        Texture2D TxJaComprou;
        Texture2D TxFundoMissao;

        SpriteFont FtIlustMissao;
        SpriteFont FtObjetMissao;
        SpriteFont FtRounds;
        Texture2D TxQuadradinho;
        Texture2D TxQuadradinhoChecado;
        Texture2D TxBalaoReward;
        Texture2D TxNextLevel;
        Texture2D TxCatherine;
        Texture2D TxBotaoOk;
        Texture2D TxPressY;

        Texture2D TxSelecionadas;
        Texture2D TxTopBuy;
        Texture2D TxBottomBuy;
        Texture2D TxSetaSelecionadaEsq;
        Texture2D TxSetaSelecionadaDir;
        Texture2D TxCompra;

        float CatherineRatio;
        int CatherineTime;
        //FIM VARIAVEIS DE MISSAO

        Effect fxGrey;

        //TROCA FUNDOS
        circFundos.eTela _telaObjetivo;
        circFundos fundoAtual;

        long tpTrocaFundo;
        long tpDuracTroca;
        Texture2D fumacaClara;
        Texture2D fumacaEscura;
        Texture2D txBordaTerra;
        short modEscond;
        internal float transProx;
        int modTrans;

        Vector2 PosBarraSust;
        Vector2 PosBarraEmpr;
        Vector2 PosBarraSaud;
        Vector2 PosBarraStre;
        Vector2 PosBarraSegu;
        Vector2 PosBarraEsco;

        Vector2 PosTexturaModif;
        Vector2 PosTexturaMarc;
        Vector2 PosMarcCaix;
        Vector2 PosMarcRoda;
        Vector2 PosMarcPopu;
        Vector2 PosMarcScor;

        Vector2 PosBarraVoltaRound;
        Vector2 PosBarraVoltaRoundConteudo;

        Vector2 PosBarraDesacelera;
        Vector2 PosBarraDesaceleraConteudo;

        Vector2 PosBarraBlockmania;
        Vector2 PosLifeBlockmania;
        int AlturaBarraAgentStatus;
        Vector2 POS_CRONOMETRO;
        Vector2 POS_CRONOMETRO_TEXTO;

        Texture2D TxBlockUnkown;
        Texture2D TxMessagem;
        Texture2D[] CatherineHumores;
        Texture2D txBotaoQuest;
        
        /**
        * FONTES
        **/
        SpriteFont FtNoticia;
        SpriteFont FtTempoCronometro;
        
        /**
        * HUD TEXTURAS
        **/
        Texture2D txMarcadores;
        Texture2D txModificadores;
        Texture2D txSustBarra;
        Texture2D txSustTexto;
        Texture2D txBarrinha;
        Texture2D txBarraBack;
        Texture2D txBarraDiminuiVelocidade;
        Texture2D txCaixaPeca;        
        Texture2D txCronometro;
        Texture2D txLifeMold;
        Texture2D txMarckBlock;

        short modMoveCaixas;
        int distCentro;
        Vector2 PosCentroCaixas;

        SpriteFont FtMarcTexto;
        SpriteFont FtMarcTextoBlock;

        Viewport vpQuest;

        int TopLogoFin = 200;
        int TopLogoIni = -700;
        Vector2 vTopLogo;

        private CityRain.eAbertura EstadoAbertura;
        private bool ChamouThreadLoading;
        private Texture2D TxBloco;

        private bool TookScreen;

        Vector2 XboxFakeMouse;
        #endregion

        #region Métodos
        //GERAL
        internal string RaizPrograma { get; set; }

        internal SpriteBatch SprBatch { get { return spriteBatch; } }

        #region Quest

        /// <summary>
        /// Sets up a fresh match; it must run after the animation pools, Transition and
        /// CarrouselManager exist, since it writes into all of them.
        /// </summary>
        internal void NovoGame()
        {
            ResetarAnimacoes();

            // Shifts the board down for shorter stages: LimiteY 9 gives (11 - 9) * 25 = 50,
            // LimiteY 11 gives 0, and anything taller than 11 gives a negative offset.
            OffsetY = ((11 - GameCore.Mundo.LimiteY) * 25);

            for (int i = 0; i < GameCore.Mundo.LimiteX; i++)
                for (int j = 0; j < GameCore.Mundo.LimiteY; j++)
                {
                    // Every cell of the LimiteX by LimiteY grid gets an entry in both animation
                    // pools, and its Transition value is reset to -1.
                    AnimePool.AdicionarAnimacao(i, j);
                    AnimePool_RioSujo.AdicionarAnimacao(i, j);
                    Transition[i, j] = -1;
                }

            //zera multiplicador
            GameCore.Mundo.Multiplicador = 1.0f;
        
            TempoSemNoticia = 0;
            // 18 is the last carousel index (FRAMES_RIO - 1), the same start index UI_Disappear
            // and AcaoDown restore.
            indiceCompra = 18;
            rotationAngle = 0F;
            TimeNotiRest = TimeNotiApar;
            NoticiaAtual = null;
            // The stage is loaded first, so Pa_Alterar is read only after carregaFase has run.
            GameCore.Mundo.carregaFase();
            CarrouselManager.alteraTipos(GameCore.Mundo.Pa_Alterar);
            PlayingSetMouseObj();
        }

        #region MELHORIAS

        /// <summary>
        /// item menu (menu = tipo de compra na janela de compra!!!!! nao tem nada haver com o menu do jogo)
        /// </summary>
        private int GetSelectedIndex(List<Rectangle> itens)
        {
            // Scans from the last rectangle to the first, so where rectangles overlap the later
            // one wins; returns -1 for an empty list or when the mouse is over none, and -1
            // matches no case in _updateBuy.
            int i = itens.Count -1;
            while (i >= 0 && !itens[i].Contains(input.MousePosition))
                i--;
            return i;
        }

        #region Statics

        /// <summary>
        /// Float width, truncated to int: a width of 200 gives (1024 - 200) / 2 = 412.
        /// </summary>
        internal static int CentralizaSpriteEmX(float larg) { return (int)((SCREEN_WIDTH - larg) / 2); }
        /// <summary>
        /// Integer division rounds down: a height of 101 gives 619 / 2 = 309.
        /// </summary>
        internal static int CentralizaSpriteEmY(int alt) { return (SCREEN_HEIGHT - alt) / 2; }
        /// <summary>
        /// Returns the top-left corner that puts the texture's middle on centro; centro is a struct
        /// parameter, so the caller's vector is untouched. The texture overload halves with integer
        /// division, the Vector2 overload with float division.
        /// </summary>
        internal static Vector2 CentralizaEmPonto(Texture2D tx, Vector2 centro) { centro.X = centro.X - tx.Width / 2; centro.Y = centro.Y - tx.Height / 2; return centro; }
        internal static Vector2 CentralizaEmPonto(Vector2 v, Vector2 centro) { centro.X = centro.X - v.X / 2; centro.Y = centro.Y - v.Y / 2; return centro; }

        /// <summary>
        /// Word-wraps p to tamLinha pixels in font by greedily adding words while the measured
        /// line, including its leading space, still fits. The first line is built with a leading
        /// space that Substring(1) strips; later lines start without one. A single word wider than
        /// tamLinha stays whole on its own line. Words are split on single spaces only, so a double
        /// space yields an empty word.
        /// </summary>
        internal static string TrataMsg(String p, SpriteFont font, int tamLinha)
        {
            String[] palavras = p.Split(' ');
            String retorno = "";
            String linha = "";
            for (int i = 0; i < palavras.Length; i++)
            {
                // Measures the candidate line before committing the word; if it would overflow,
                // the current line is flushed with a newline and the word starts the next one.
                if (font.MeasureString(linha + " " + palavras[i]).X > tamLinha)
                {
                    retorno = retorno + linha + "\n";
                    linha = palavras[i];
                }
                else
                {
                    linha = linha + " " + palavras[i];
                }
            }
            retorno += linha;
            return retorno.Substring(1);
        }

        /// <summary>
        /// Maps val into a 0 to 10 bar length: 0 at or below min, 10 at or above max, otherwise 1
        /// to 10. When max equals min every val falls into one of the first two checks, so the
        /// division below is never reached with a zero divisor.
        /// </summary>
        private static int getTamBarra(int max, int min, int val)
        {
            if (val <= min)
                return 0;
            if (val >= max)
                return 10;

            // Decimal division keeps the fraction the integer operands would lose. With min 0 and
            // max 100: val 50 gives floor(5.0) + 1 = 6, val 1 gives 1, val 95 gives 10.
            int r = (int)(Math.Floor(Convert.ToDouble(((val - min) / Convert.ToDecimal(max - min))) * 10.0)) + 1;
            if (r > 9)
                return 10;
            return r;
        }

        /// <summary>
        /// Turns value into a red-to-green colour and also writes it into vec through ref. v works
        /// out to (value - min) / (max - min), clamped to 0..1. Up to 0.5 red stays 1 and green
        /// rises as 2v; above it green stays 1 and red falls as 2(1 - v). For example v = 0.25
        /// gives red 1, green 0.5. vec's Z and W are left as the caller set them, so blue and alpha
        /// come from the caller.
        /// </summary>
        private static Color getBarColor(float value, float min, float max, ref Vector4 vec)
        {
            float mid = (min + max) / 2.0f;
            float v = (value - mid) / (max - min) + 0.5f;

            if (v > 1.0f) v = 1.0f;
            else if (v < 0.0f) v = 0.0f;

            if (v <= 0.5f)
            {
                vec.X = 1;
                vec.Y = 2 * v;
            }
            else
            {
                vec.X = (1.0f - v) * 2;
                vec.Y = 1f;
            }

            return new Color(vec);
        }

        private bool IsTVAnalogica() { return _TVAnalogica; }

        #endregion

        #region BUY PIECES

        /// <summary>
        /// Buys every flagged special through comprarConstr, with one purchase sound per item.
        /// Mundo.Caixa is then set from CaixaTemp, which was already lowered for each selection.
        /// The flags are not cleared here; UI_Disappear does that later through
        /// LimpaListaSelecionadas.
        /// </summary>
        private void EfetuaComprasSelecionadas()
        {
            for (int i = 0; i < FRAMES_RIO; i++)
            {
                if (ListaEspeciaisSelecionadas[i])
                {
                    GameCore.Mundo.comprarConstr(GetEnumSpecial(i));
                    Sound.PlayEffect("compra", Sound.volInterface);
                    TrocaTextura = true;
                }
            }
            GameCore.Mundo.Caixa = CaixaTemp;
            // Starts the closing animation from zero, the same as a cancel.
            buyState = CityRain.BuyStates.BottomBuildDisappear;
            TempoPassado = 0;
        }

        /// <summary>
        /// Refunds each flagged item's price to CaixaTemp and clears every flag.
        /// EspecialSelecionada therefore ends false.
        /// </summary>
        private void LimpaListaSelecionadas()
        {
            for (int i = 0; i < FRAMES_RIO; i++)
            {
                if (ListaEspeciaisSelecionadas[i])
                    CaixaTemp += GameCore.Especiais.precoPecaEspecial(GetEnumSpecial(i));

                ListaEspeciaisSelecionadas[i] = false;
                EspecialSelecionada = false;
            }
        }

        /// <summary>
        /// Toggles one carousel slot. Selecting needs CaixaTemp to cover the price; deselecting is
        /// always allowed, and a special already owned per EspecialComprada is refused either way
        /// with the "denied" sound. With CaixaTemp 500 and price 300, selecting leaves 200 and
        /// deselecting restores 500.
        /// </summary>
        private void AlteraListaSelecionadas(int index)
        {
            GameCore.eConstrEspeciais especial = GetEnumSpecial(index);
            if (CaixaTemp >= GameCore.Especiais.precoPecaEspecial(especial) || ListaEspeciaisSelecionadas[index])
                if (!GameCore.Mundo.EspecialComprada(especial))
                {
                    ListaEspeciaisSelecionadas[index] = !ListaEspeciaisSelecionadas[index];
                    if (ListaEspeciaisSelecionadas[index])
                        CaixaTemp -= GameCore.Especiais.precoPecaEspecial(especial);
                    else CaixaTemp += GameCore.Especiais.precoPecaEspecial(especial);
                    EspecialSelecionada = false;
                    // Rescans every flag so EspecialSelecionada stays true while any selection
                    // remains.
                    for (int i = 0; i < FRAMES_RIO; i++)
                        if (ListaEspeciaisSelecionadas[i])
                            EspecialSelecionada = true;
                }
                else Sound.PlayEffect("denied", Sound.volInterface);
            else Sound.PlayEffect("denied", Sound.volInterface);
        }

        /// <summary>
        /// Replaces any pending rotation with a single step forward, wrapping 18 to 0. sinal = -1
        /// tells the drawing side which way the pieces move.
        /// </summary>
        private void GiraPecasEsq()
        {
            ListaIndicesRotacao = new List<int>();
            proxIndiceCompra = (indiceCompra + 1) % FRAMES_RIO;
            ListaIndicesRotacao.Add(proxIndiceCompra);
            sinal = -1;
        }

        private void GiraPecasDir()
        {
            ListaIndicesRotacao = new List<int>();
            // Adds FRAMES_RIO before the modulo so index 0 wraps to 18 instead of going negative.
            proxIndiceCompra = (indiceCompra - 1 + FRAMES_RIO) % FRAMES_RIO;
            ListaIndicesRotacao.Add(proxIndiceCompra);
            sinal = 1;
        }

        /// <summary>
        /// Advances the buy window by ms milliseconds. Each timed phase counts TempoPassado up to
        /// its length, then resets it to zero for the next phase.
        /// </summary>
        private void _updateBuy(int ms) 
        {
            switch (buyState)
            {
                case CityRain.BuyStates.UI_Appear:
                    // Closing during the opening reverses the slide in place: 100 ms into the 300
                    // ms appear gives TempoPassado 200, and _drawBuy shows 1 - 100/300 before and
                    // 200/300 after, the same position.
                    if (InputPool.AcaoCancelar(false)
                        || InputPool.AcaoComprar(false))
                    {
                        buyState = CityRain.BuyStates.UI_Disappear;
                        TempoPassado = UI_APPEAR_TIME - TempoPassado;
                    }
                    else
                    {
                        // Turns on input acceleration and sets 200 ms repeat times for the whole
                        // time the window is open; UI_Disappear restores them.
                        input.Acelerate = true;
                        input.SetRepeatTimes(TEMPO_INICIAR_REP_MOUSE, TEMPO_INICIAR_REP_MOUSE);
                        if (TempoPassado >= UI_APPEAR_TIME)
                        {
                            buyState = CityRain.BuyStates.BottomBuildAppear;
                            TempoPassado = 0;                            
                        }
                        else
                        {
                            TempoPassado += ms;
                        }
                    }
                    // Refreshed every frame of this phase, so the provisional balance starts from
                    // the real cash when the window becomes interactive.
                    CaixaTemp = GameCore.Mundo.Caixa;
                    TrocaTextura = false;
                    break;
                case CityRain.BuyStates.BottomBuildAppear:
                    // This phase lasts OPENING_FADE_TIME ms, then hands the mouse over to the buy
                    // layout through BuyMouse.
                    if (TempoPassado >= OPENING_FADE_TIME)
                    {
                        buyState = CityRain.BuyStates.Final;
                        BuyMouse();
                        TempoPassado = 0;
                    }
                    else
                    {
                        TempoPassado += ms;
                    }
                    break;
                case CityRain.BuyStates.Final:
                    // Wheel, D-pad and thumbstick rotate the carousel. Holding the left mouse
                    // button instead acts on the item under the cursor.
                    if ((input.MouseWheel > 0
                        || input.GamePadState.DPad.Left == ButtonState.Pressed
                        || input.GamePadState.IsButtonDown(Buttons.LeftThumbstickLeft)))
                    {
                        GiraPecasEsq();
                    }
                    else if (input.MouseWheel < 0
                        || input.GamePadState.DPad.Right == ButtonState.Pressed
                        || input.GamePadState.IsButtonDown(Buttons.LeftThumbstickRight))
                    {
                        GiraPecasDir();
                    }
                    else if (input.MouseState.LeftButton == ButtonState.Pressed)
                    {
                        // The longer the button is held, the faster it repeats: from 1500 ms the
                        // repeat time is 150 ms, and from 3000 ms it is 100 ms.
                        if (TempoBtnClicked >= 2000 * 1.5f)
                            input.SetRepeatTimes(100, TEMPO_INICIAR_REP_MOUSE);
                        else if (TempoBtnClicked >= TEMPO_AUMENTAR_VELOCIDADE)
                            input.SetRepeatTimes(150, TEMPO_INICIAR_REP_MOUSE);

                        // Acts on the first frame of a press, then on every frame once the hold
                        // passes TEMPO_INICIAR_REP_MOUSE.
                        if (TempoBtnClicked == 0 || TempoBtnClicked >= TEMPO_INICIAR_REP_MOUSE)
                        {
                            int index = this.GetSelectedIndex(itensMenu);

                            // 0 and 1 rotate, 2 buys the selections, 11 is the centre slot, 3 to 6
                            // are the slots 4 to 1 ahead and 7 to 10 are 1 to 4 behind. With
                            // indiceCompra 17, case 3 gives (17 + 4) % 19 = 2; with indiceCompra
                            // 1, case 10 gives (1 - 4 + 19) % 19 = 16.
                            switch (index)
                            {
                                case 0://ESQUERDA
                                    this.GiraPecasEsq();
                                    break;
                                case 1:
                                    this.GiraPecasDir();
                                    break;
                                case 2:
                                    this.EfetuaComprasSelecionadas();
                                    break;
                                //PEÇAS ESPECIAIS
                                case 3:
                                    AlteraListaSelecionadas((indiceCompra + 4) % FRAMES_RIO);
                                    break;
                                case 4:
                                    AlteraListaSelecionadas((indiceCompra + 3) % FRAMES_RIO);
                                    break;
                                case 5:
                                    AlteraListaSelecionadas((indiceCompra + 2) % FRAMES_RIO);
                                    break;
                                case 6:
                                    AlteraListaSelecionadas((indiceCompra + 1) % FRAMES_RIO);
                                    break;
                                case 11:
                                    AlteraListaSelecionadas(indiceCompra);
                                    break;
                                case 7:
                                    AlteraListaSelecionadas((indiceCompra - 1 + FRAMES_RIO) % FRAMES_RIO);
                                    break;
                                case 8:
                                    AlteraListaSelecionadas((indiceCompra - 2 + FRAMES_RIO) % FRAMES_RIO);
                                    break;
                                case 9:
                                    AlteraListaSelecionadas((indiceCompra - 3 + FRAMES_RIO) % FRAMES_RIO);
                                    break;
                                case 10:
                                    AlteraListaSelecionadas((indiceCompra - 4 + FRAMES_RIO) % FRAMES_RIO);
                                    break;
                            }
                        }
                        TempoBtnClicked += ms;
                    }
                    else
                    {
                        // On release, the hold timer and the repeat times go back to their start
                        // values, so the next press starts slow.
                        if (TempoBtnClicked != 0)
                        {
                            TempoBtnClicked = 0;
                            input.SetRepeatTimes(TEMPO_INICIAR_REP_MOUSE, TEMPO_INICIAR_REP_MOUSE);
                        }
                    }

                    //BOTÃO CANCELAR DO CONTROLE OU TECLADO   
                    if (InputPool.AcaoComprar(false) || InputPool.AcaoCancelar(false))
                    {
                        buyState = CityRain.BuyStates.BottomBuildDisappear;
                        TempoPassado = 0;
                        break;
                    }
                    else
                    {
                        // A pending rotation plays its sound once, waits SCALE_TIME, then commits
                        // the new indiceCompra. Taking SCALE_TIME from input.RepeatTime lets the
                        // next step follow the current repeat speed.
                        if (ListaIndicesRotacao.Count > 0)
                        {
                            if (ExecutarSom)
                            {
                                Sound.PlayEffect("mudancaControl", Sound.volInterface);
                                ExecutarSom = false;
                            }

                            if (TempoPassado >= SCALE_TIME)
                            {
                                ExecutarSom = true;
                                TempoPassado = 0;
                                indiceCompra = ListaIndicesRotacao[0];
                                SCALE_TIME = input.RepeatTime;

                                ListaIndicesRotacao.RemoveAt(0);

                                if (ListaIndicesRotacao.Count > 0)
                                    proxIndiceCompra = ListaIndicesRotacao[0];
                                else
                                {
                                    // -1 means no rotation is pending.
                                    proxIndiceCompra = -1;
                                }
                            }
                            else
                            {
                                TempoPassado += ms;
                            }
                        }
                        //BOTÃO A DO CONTROLE OU TECLADO
                        else if (InputPool.AcaoConfirma(false) && !input.MouseClicked(eMouseButton.Left))
                        {

                            if (GameCore.Mundo.comprarConstr(GetEnumSpecial(indiceCompra)))
                            {
                                LimpaListaSelecionadas();
                                TrocaTextura = true;
                                CaixaTemp -= GameCore.Especiais.precoPecaEspecial(GetEnumSpecial(indiceCompra));
                                Sound.PlayEffect("compra", Sound.volInterface);
                                buyState = CityRain.BuyStates.BottomBuildDisappear;
                                TempoPassado = 0;
                            }
                            else
                                Sound.PlayEffect("denied", Sound.volInterface);

                            break;
                        }
                        //OUTROS BOTÕES
                        else if (input.KeyboardState.IsKeyDown(Keys.Left))
                        {
                            GiraPecasEsq();
                            break;
                        }
                        else if (input.KeyboardState.IsKeyDown(Keys.Right))
                        {
                            GiraPecasDir();
                            break;
                        }
                        else if (InputPool.AcaoUp(true))
                        {
                            // Up and Down jump to the two ends of the carousel, indices 0 and 18.
                            indiceCompra = 0;
                            Sound.PlayEffect("mudancaControl", Sound.volInterface);
                            break;
                        }
                        else if (InputPool.AcaoDown(true))
                        {
                            indiceCompra = 18;
                            Sound.PlayEffect("mudancaControl", Sound.volInterface);
                            break;
                        }
                    }
                    break;
                case CityRain.BuyStates.BottomBuildDisappear:
                    if (TempoPassado >= BUILD_APPEAR_TIME)
                    {
                        buyState = CityRain.BuyStates.UI_Disappear;
                        TempoPassado = 0;
                    }
                    else
                    {
                        TempoPassado += ms;
                    }
                    break;
                // At the end of the closing slide the window is reset for the next time it opens:
                // state back to UI_Appear, normal input repeat, screen restored by SobeTelaNormal,
                // index 18 and no selections.
                case CityRain.BuyStates.UI_Disappear:
                    if (TempoPassado >= UI_APPEAR_TIME)
                    {
                        buyState = CityRain.BuyStates.UI_Appear;
                        input.Acelerate = false;
                        input.SetRepeatTimes(100, TEMPO_INICIAR_REP_MOUSE);
                        SobeTelaNormal();
                        indiceCompra = 18;
                        TempoPassado = 0;
                        LimpaListaSelecionadas();
                    }
                    else
                    {
                        TempoPassado += ms;
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws the background first, then the window in one sprite batch. The first argument to
        /// desenhaJanelaCompra falls from 1 to 0 while the window appears and rises back while it
        /// leaves; the second goes from 0 to 1 for the bottom row and back.
        /// </summary>
        private void _drawBuy()
        {
            DesenhaFundo();

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            switch (buyState)
            {
                case CityRain.BuyStates.UI_Appear:
                    desenhaJanelaCompra(Math.Max(1.0 - TempoPassado / (1.0 * UI_APPEAR_TIME), 0), 0);
                    break;
                case CityRain.BuyStates.BottomBuildAppear:
                    desenhaJanelaCompra(0, TempoPassado / (1.0 * BUILD_APPEAR_TIME));
                    break;
                case CityRain.BuyStates.Final:
                    // Both branches draw the window fully shown, whether or not a rotation is
                    // pending.
                    if (proxIndiceCompra < 0)
                        desenhaJanelaCompra(0, 1);
                    else
                        desenhaJanelaCompra(0, 1);

                    break;
                case CityRain.BuyStates.BottomBuildDisappear:
                    desenhaJanelaCompra(0, Math.Max(0, 1.0 - TempoPassado / (1.0 * BUILD_APPEAR_TIME)));
                    break;
                case CityRain.BuyStates.UI_Disappear:
                    desenhaJanelaCompra(Math.Max(TempoPassado / (1.0 * UI_APPEAR_TIME), 0), 0);
                    break;
            }
            spriteBatch.End();
        }
        #endregion

        #endregion

        #endregion

        #endregion
    }
}
