/*
 * Runs the campaign level-select screen. The screen is a board with a horizontally scrolling strip
 * of level markers, a preview or lock image for the chosen level, its title and five stored times,
 * and Play and Back buttons. On each entry the screen selects the furthest unlocked level and
 * works out which neighbouring levels are locked. OnUpdate turns keyboard and mouse input into
 * focus changes, a one-level step left or right, or a switch to another screen. OnDraw recomputes
 * the board placement and viewports, advances any slide that OnUpdate started in 5-pixel steps,
 * and then draws everything. The slide flags set in OnUpdate block further left or right steps
 * until MovimentaTexturas clears them.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameLib;
using GameCore;

namespace CityRain
{
    //-------------------------------------
    // -> MENU -> SELECIONAR CAMPANHA
    //-------------------------------------

    class CampaignMenu : TelaCityRain
    {
        // Opcoes que existem na tela
        internal enum eOpcoes
        {
            /// <summary>
            /// Values 0 to 4 index PosOpcoes and also serve as mouse-rectangle ids. SelecionarLevel
            /// means focus is on the level strip and has no rectangle or stored position of its
            /// own. TOTAL only sizes PosOpcoes.
            /// </summary>
            SetaEsquerda,
            SetaDireita,
            SelecionarLevel,
            Play,
            Back,
            TOTAL,
        }

        // Opçoes atuais (aonde esta o seletor
        internal int IdxLevelSel;
        /// <summary>
        /// Holds the last id returned by the mouse pool: an eOpcoes value, LEVEL_ESQ or LEVEL_DIR.
        /// Keyboard moves overwrite it, so the arrow and button highlight in OnDraw follows
        /// keyboard focus as well.
        /// </summary>
        int IdxMouse;
        /// <summary>
        /// The focused eOpcoes value. Hovering over the arrows or the strip quarters maps to
        /// SelecionarLevel, so the left/right step logic applies there.
        /// </summary>
        internal int IdxOpcoes;
        // posicoes das opcoes na placa, independente de onde ela estiver (pq ela muda de lugar)
        Vector2[] PosOpcoes = new Vector2[(int)eOpcoes.TOTAL];
        /// <summary>
        /// Top-left corner of the scaled board, recomputed by CalcDesc on every draw. Almost every
        /// position on this screen is offset from it.
        /// </summary>
        int Placa_Desc_X;
        int Placa_Desc_Y;

        /// <summary>
        /// Used as-is for the title's Y, with no board offset added. The preview viewport uses it
        /// minus 6, plus Placa_Desc_Y.
        /// </summary>
        const int POS_Y_TITULO = 135;

        /// <summary>
        /// Handed to Mundo.Customizar.FrequenciaBlocos when a level starts. It is also reused as
        /// the 15-pixel inset of the locked-level covers in CalcViewPorts.
        /// </summary>
        const int FREQUENCIA_BLOCOS = 15;
        /// <summary>
        /// TrocaTexturasPos is the only code that compares Inicio with these values and reassigns
        /// it from them. FIM_ESQ equals VALORES_INICIO[18] and FIM_DIR equals
        /// POS_INICIAL_LEVEL[17].
        /// </summary>
        const int TXLEVEL_COMECO_ESQ = -1160;
        const int TXLEVEL_COMECO_DIR = 0;
        const int TXLEVEL_FIM_ESQ = -179;
        const int TXLEVEL_FIM_DIR = 981;
        /// <summary>
        /// The preview viewport is 40% of the base viewport in each dimension.
        /// </summary>
        const float RATIO_MINI_CENARIO = 0.4f;
        /// <summary>
        /// Never drawn. The width of its formatted text (55 minutes 55 seconds) is measured to
        /// place the times column, so all five times start at the same X.
        /// </summary>
        static readonly TimeSpan TAMANHO_TEMPO = new TimeSpan(0, 55, 55);
        const float RATIO_NORMAL = 1.4f;
        /// <summary>
        /// A slide moves 5 pixels per draw once TempoPassado has reached 2 ms, and each step resets
        /// TempoPassado.
        /// </summary>
        const int ROTACAO_TEMPO = 2;
        const int ROTACAO_PIXEL = 5;
        /// <summary>
        /// The only state created in the mouse pool; every rectangle is registered under it.
        /// </summary>
        const int MOUSE_STATE = 0;

        /// <summary>
        /// Ids for the left and right quarters of the strip. They lie outside the 0 to 5 range of
        /// eOpcoes, so they never collide with option ids.
        /// </summary>
        const int LEVEL_ESQ = 99;
        const int LEVEL_DIR = 101;

        /// <summary>
        /// Matches the 20 entries of each per-level table. The wrap code mixes this constant with
        /// the literal 19.
        /// </summary>
        const int TOTAL_LEVEL = 20;

        /// <summary>
        /// When the next level is locked, this is subtracted from the strip viewport's 160-pixel
        /// width, giving 105. It matches the 0 to 55 and 105 to 160 clamps in MovimentaTexturas.
        /// </summary>
        const int OFFSET_VIEWPORT_LEVEL_MAX = 55;

        /// <summary>
        /// Indexed by IdxLevelSel. These are static instances, so the same object is assigned to
        /// Mundo.CenarioAtual every time its level is chosen or previewed.
        /// </summary>
        static readonly GameCore.Cenario[] CENARIOS = {
								   new GameCore.Level1(),
                                   new GameCore.Level2(),
                                   new GameCore.Level3(),
                                   new GameCore.Level4(),
                                   new GameCore.Level5(),
                                   new GameCore.Level6(),
                                   new GameCore.Level7(),
                                   new GameCore.Level8(),
                                   new GameCore.Level9(),
                                   new GameCore.Level10(),
                                   new GameCore.Level11(),
                                   new GameCore.Level12(),
                                   new GameCore.Level13(),
                                   new GameCore.Level14(),
                                   new GameCore.Level15(),
                                   new GameCore.Level16(),
                                   new GameCore.Level17(),
                                   new GameCore.Level18(),
                                   new GameCore.Level19(),
                                   new GameCore.Level20(),
								  };
        /// <summary>
        /// Copied to Mundo.VelCaida when a level other than index 0 starts. The value rises by 0.1
        /// every four levels, from 0.1 to 0.5.
        /// </summary>
        static readonly float[] VEL_CAIDA_CENARIOS = {
                                   0.1f,
                                   0.1f,
                                   0.1f, 
                                   0.1f,
                                   0.2f,
                                   0.2f,
                                   0.2f, 
                                   0.2f,
                                   0.3f,
                                   0.3f,
                                   0.3f, 
                                   0.3f,
                                   0.4f,
                                   0.4f,
                                   0.4f, 
                                   0.4f,
                                   0.5f,
                                   0.5f,
                                   0.5f, 
                                   0.5f
								  };
        /// <summary>
        /// Used in the title. For example, index 13 gives "Level 14: Port Quila".
        /// </summary>
        static readonly string[] NOMES_CENARIOS = {
                                   "Oran",
                                   "Albos",
                                   "Luja", 
                                   "Asova",
                                   "Tatar",
                                   "Rahova",
                                   "Musca", 
                                   "Ugoji",
                                   "Radau",
                                   "Agara",
                                   "Dabras",
                                   "Abubul",
                                   "Pasala",
                                   "Port Quila",
                                   "Ratatan",
                                   "Thanu",
                                   "Ujaou",
                                   "Jarani",
                                   "Palia",
                                   "Valuru"
								  };
        /// <summary>
        /// Positions of each level marker along the strip texture. DeterminaMovimentacao takes
        /// differences of neighbouring entries as the slide distance; for example, 177 - 117 = 60.
        /// </summary>
        static readonly int[] POS_INICIAL_LEVEL = {
                                   0,
                                   57,
                                   117,
                                   177,
                                   237,
                                   297,
                                   357,
                                   415,
                                   475,
                                   535,
                                   592,
                                   644,
                                   700,
                                   757,
                                   814,
                                   870,
                                   926,
                                   981,
                                   1037,
                                   1094
								  };

        /// <summary>
        /// The starting Inicio for the level picked on entry, read by AlteraLevelSelecionado.
        /// Indices 0, 18 and 19 hold negative values.
        /// </summary>
        static readonly int[] VALORES_INICIO = {
            -66, //level 0
            0, //level 1
            57, //level 2
            117, //3
            177, //4
            237,
            297,
            357,
            415, //8
            475,
            535,
            592, //11
            644,
            700,
            757,
            814,
            870,
            926,
            -179,
            -123,    //level 20
        };

        // tela de opcoes do menu de campanha
        PlacasTrans TelaVoltaPlayMenu;
        /// <summary>
        /// Exit transitions. TelaIniciaJogo is used when leaving for DicasJogo, and
        /// TelaVoltaPlayMenu is used when leaving for PlayMenu.
        /// </summary>
        PlacasTrans TelaIniciaJogo;
        /// <summary>
        /// Raw input, used for the held mouse button and MouseClicked. InputPool supplies the
        /// mapped actions and the mouse position.
        /// </summary>
        InputHandler InputBaixoNivel;

        // texturas do menu principal
        Texture2D TxPlacaPrincipal;
        /// <summary>
        /// TxLevel's width tiles the strip and its height sets the strip viewports' height.
        /// TxLevelSel is drawn with the same offsets inside the narrower VpLevelSel.
        /// </summary>
        Texture2D TxLevel;
        Texture2D TxLevelSel;
        Texture2D TxSetaDir;
        Texture2D TxSetaEsq;
        Texture2D TxPlay;
        Texture2D TxBack;
        // texturas de level bloqueado
        Texture2D TxBlockedLevelImagem;
        /// <summary>
        /// The size of TxBlockedLevel defines both cover viewports. TxBlockedLevelImagem replaces
        /// the preview when the selected level is locked.
        /// </summary>
        Texture2D TxBlockedLevel; 
        // texturas de título e tempo
        SpriteFont FonteTitulo;
        SpriteFont FonteTemposTexto;

        /// <summary>
        /// Font for the five stored times.
        /// </summary>
        SpriteFont FonteTempos;

        // poll de mouse que vao tratar levels e setas
        PeldaDor.Mouse.MouseControl MousePool;

        // variaveis de controle para troca de level
        int TempoPassado;
        /// <summary>
        /// The strip is drawn at x = -Inicio inside VpLevel, so raising Inicio moves the strip
        /// left. Movimentacao counts the pixels still to go in the current slide.
        /// </summary>
        int Inicio;
        int Movimentacao;
        /// <summary>
        /// Filled by DeterminaIndices before IdxLevelSel moves. They hold the old selection and the
        /// one or two levels before it, wrapping 0 to 19.
        /// </summary>
        int IdxLvAnt;
        int IdxLvAntAoAnt;
        int IdxLvAtual;
        /// <summary>
        /// Set by OnUpdate when a step is accepted and cleared by MovimentaTexturas when the slide
        /// ends. While either is true, no new step is accepted.
        /// </summary>
        bool DireitaPressionado;
        bool EsquerdaPressionado;
        /// <summary>
        /// True from DeterminaMovimentacao until the slide ends. While true, the preview and texts
        /// are hidden and TrocaTexturasPos does nothing.
        /// </summary>
        bool Rodando;

        // viewports usadas nas texturas
        Viewport VpLevel;
        /// <summary>
        /// A copy of the viewport in use at the start of each CalcViewPorts call. OnDraw restores
        /// it after each clipped draw.
        /// </summary>
        Viewport VpPadraoCampanha;
        Viewport VpLevelSel;
        Viewport VpMiniTabuleiro;
        Viewport VpLevelSeguinteBloqueado;
        Viewport VpLevelAnteriorBloqueado;

        /// <summary>
        /// TelaEntradaLevelComplete is the entry only when arriving from LevelComplete or GameOver.
        /// TelaSaidaIntro is the exit to IntroBriefing.
        /// </summary>
        TransicaoFade TelaEntradaLevelComplete;
        TransicaoFade TelaSaidaIntro;

        /// <summary>
        /// Refreshed on entry and after each accepted step. They control the cover slides in
        /// MovimentaTexturas and whether the second strip copy is drawn.
        /// </summary>
        bool IsLevelSeguinteBloqueado;
        bool IsLevelSeguinteAoSeguinteBloqueado;
        bool IsLevelAnteriorBloqueado;
        /// <summary>
        /// Offsets of the two covers inside their own viewports. Zero shows a cover in place; 60
        /// for the next cover and -66 for the previous one push it aside.
        /// </summary>
        Vector2 PosLevelSeguinteBloqueado;
        Vector2 PosLevelAntBloqueado;
        /// <summary>
        /// Narrows VpLevel. It is 0 or 55 on entry, and MovimentaTexturas moves it in 5-pixel
        /// steps.
        /// </summary>
        int offset_viewport_level;

        /// <summary>
        /// The textures must load before CalcDesc and CalcViewPorts, which read their sizes.
        /// PosOpcoes and the mouse rectangles are computed once here from the board placement at
        /// construction, even though OnDraw recomputes Placa_Desc on every frame.
        /// </summary>
        internal CampaignMenu(CityRain game)
            : base(game)
        {
            InputBaixoNivel = game.input;

            EstadoJogo = GameStates.SelecionarCampanha;
            // telas de voltar e iniciar jogo
            TelaVoltaPlayMenu = new PlacasTrans(game, PlacasTrans.eOperacao.Entrando);
            TelaIniciaJogo = new PlacasTrans(game, PlacasTrans.eOperacao.Saindo);

            // placa principal
            TxPlacaPrincipal = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\placa_campaign"));
            // levels das setas
            TxLevel = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\level_branco"));
             TxLevelSel = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\level_amarelo"));
            // setas
           TxSetaDir = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\s_seta_dir"));
            TxSetaEsq = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\s_seta_esq"));
            // botao play
            TxPlay = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\s_play"));
            // botao back
           TxBack = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\s_back"));
            // textura de level bloqueado menor
            TxBlockedLevelImagem = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\block"));
            // textura de level bloqueado maior
            TxBlockedLevel = Content.Load<Texture2D>(Mundo.Textos.GetSprite("CampaignMenu\\level_bloqueado"));
            // textura de Level X não bloqueado (FONTE)
            FonteTitulo = Content.Load<SpriteFont>("Contents\\Fonts\\MenuCampanhaTitulo");
            // texto "TIMES"
            FonteTemposTexto = Content.Load<SpriteFont>("Contents\\Fonts\\MenuCampanhaTemposTexto");
            // tempos
            FonteTempos = Content.Load<SpriteFont>("Contents\\Fonts\\MenuCampanhaTempos");

            // calcular ratio do menu, e posicoes
            CalcDesc();



            // pegar posicoes de opcoes
            Vector2 PosPlay = PosSprites.GetVector(ePosSprites.CampaignMenu_Play);
            // Each option position is the board corner plus an offset from the PosSprites table.
            // The SelecionarLevel slot stays at Vector2.Zero.
            PosOpcoes[(int)eOpcoes.Play] = new Vector2(Placa_Desc_X + PosPlay.X, Placa_Desc_Y + PosPlay.Y);
            Vector2 PosBack = PosSprites.GetVector(ePosSprites.CampaignMenu_Back);
            PosOpcoes[(int)eOpcoes.Back] = new Vector2(Placa_Desc_X + PosBack.X, Placa_Desc_Y + PosBack.Y);
            Vector2 PosEsq = PosSprites.GetVector(ePosSprites.CampaignMenu_SetaEsquerda);
            PosOpcoes[(int)eOpcoes.SetaEsquerda] = new Vector2(Placa_Desc_X + PosEsq.X, Placa_Desc_Y + PosEsq.Y);
            Vector2 PosDir = PosSprites.GetVector(ePosSprites.CampaignMenu_SetaDireita);
            PosOpcoes[(int)eOpcoes.SetaDireita] = new Vector2(Placa_Desc_X + PosDir.X, Placa_Desc_Y + PosDir.Y);
            // -1 means nothing is selected until OnIniciarEntrada runs. The confirm handler does
            // nothing while it is -1.
            IdxLevelSel = -1;

            TelaEntradaLevelComplete = new TransicaoFade(game);
            TelaSaidaIntro = new TransicaoFade(game);
            // Entry handlers. OnIniciarEntrada resets the selection on each entry, and
            // OnFimEntrada drops the entry transition.
            OnIniciarEntrada += new PeldaDor.Tela.OnEvento(CampaignMenu_OnIniciarEntrada);
            OnFimEntrada += new PeldaDor.Tela.OnEvento(CampaignMenu_OnFimEntrada);

            // Must run before ConfigurarMouse, which reads VpLevel. At this point
            // offset_viewport_level is still 0, so VpLevel is 160 pixels wide and the
            // strip-quarter rectangles are 50 pixels wide.
            CalcViewPorts();

            ConfigurarMouse();
        }

        /// <summary>
        /// With Entrada cleared, OnDraw's background check no longer matches
        /// TelaEntradaLevelComplete, so outside the Normal state this screen stops drawing the
        /// background.
        /// </summary>
        void CampaignMenu_OnFimEntrada()
        {
            Entrada = null;
        }

        /// <summary>
        /// Builds every clipping viewport from the board corner plus the base viewport's origin. It
        /// runs on every draw because Ratio can move the board. VpLevelSel starts 285 - 234 = 51
        /// pixels right of VpLevel, which is why OnDraw shifts the yellow strip by -51.
        /// </summary>
        void CalcViewPorts()
        {
            // viewport base da campanha
            VpPadraoCampanha = GraphicsViewPort;

            VpLevel = new Viewport();
            VpLevel.X = (234 + Placa_Desc_X) + VpPadraoCampanha.X;
            VpLevel.Y = (444 + Placa_Desc_Y) + VpPadraoCampanha.Y;
            // 160 when the next level is unlocked, 105 when it is locked.
            VpLevel.Width = 160 - offset_viewport_level;
            VpLevel.Height = TxLevel.Height;

            VpLevelSel = new Viewport();
            VpLevelSel.X = (285 + Placa_Desc_X) + VpPadraoCampanha.X;
            VpLevelSel.Y = (444 + Placa_Desc_Y) + VpPadraoCampanha.Y;
            VpLevelSel.Width = 50;
            VpLevelSel.Height = TxLevel.Height;

            VpMiniTabuleiro = new Viewport();
            // Casting to int truncates, so the preview size is rounded down.
            VpMiniTabuleiro.Width = (int)(VpPadraoCampanha.Width * RATIO_MINI_CENARIO);
            VpMiniTabuleiro.Height = (int)(VpPadraoCampanha.Height * RATIO_MINI_CENARIO);
            // Centred on the unscaled board width.
            VpMiniTabuleiro.X = (Placa_Desc_X + (TxPlacaPrincipal.Width - VpMiniTabuleiro.Width) / 2) + VpPadraoCampanha.X;
            VpMiniTabuleiro.Y = (POS_Y_TITULO - 6 + Placa_Desc_Y) + VpPadraoCampanha.Y;

            VpLevelSeguinteBloqueado = new Viewport();
            // Right-aligned to the 160-pixel strip area, then moved 15 pixels further left.
            VpLevelSeguinteBloqueado.X = (VpLevel.X + 160 - TxBlockedLevel.Width) - FREQUENCIA_BLOCOS;
            VpLevelSeguinteBloqueado.Y = VpLevel.Y;
            VpLevelSeguinteBloqueado.Width = TxBlockedLevel.Width;
            VpLevelSeguinteBloqueado.Height = TxBlockedLevel.Height;

            VpLevelAnteriorBloqueado = new Viewport();
            // Starts 15 pixels inside the strip's left edge.
            VpLevelAnteriorBloqueado.X = VpLevel.X + FREQUENCIA_BLOCOS;
            VpLevelAnteriorBloqueado.Y = VpLevel.Y;
            VpLevelAnteriorBloqueado.Width = TxBlockedLevel.Width;
            VpLevelAnteriorBloqueado.Height = TxBlockedLevel.Height;
        }

        void CalcDesc()
        {
            // Bottom-aligns the scaled board in a 720-pixel height and centres it in a 1024-pixel
            // width. For example, with Ratio 1 and a 624-pixel-wide board, X = (1024 - 624) / 2 =
            // 200.
            Placa_Desc_Y = (int)(720 - TxPlacaPrincipal.Height * Ratio());
            Placa_Desc_X = (int)((1024 - TxPlacaPrincipal.Width * Ratio()) / 2);
        }

        //
        // pegarLevel liberado e setar como atual
        //
        internal void AlteraLevelSelecionado()
        {
            // Walks FasesLiberadas from index 1 and stops at the first false entry or at 20, then
            // steps back one to reach the last unlocked level. For example, if indices 1 to 3 are
            // true and 4 is false, the result is 3. If all are true, it is 19; if index 1 is
            // false, it is 0. Index 0 is never read.
            int a = 0;
            bool aux = true;
            while (aux)
            {
                a++;

                if (a == TOTAL_LEVEL)
                    aux = false;
                else
                    aux = Memoria.ProfileAtual.FasesLiberadas[a];
            }
            a--;

            IdxLevelSel = a;
            Inicio = VALORES_INICIO[a];
        }

        //
        // Criar e configurar mouse
        //
        void ConfigurarMouse()
        {
            // The rectangles are padded 5 pixels on each side. The strip-quarter rectangles cover
            // the first and last quarter of VpLevel's width at construction time.
            MousePool = new PeldaDor.Mouse.MouseControl();

            MousePool.CriaState(MOUSE_STATE);

            // retangulo de level esquerda
            MousePool.AddRect(MOUSE_STATE, new Rectangle(VpLevel.X - 5, VpLevel.Y - 5, VpLevel.Width / 4 + 10, VpLevel.Height + 10), LEVEL_ESQ);
            // retangulo de level direita
            MousePool.AddRect(MOUSE_STATE, new Rectangle(VpLevel.X + 3*(VpLevel.Width / 4) + 5 - 5, VpLevel.Y - 5, VpLevel.Width / 4 + 10, VpLevel.Height + 10), LEVEL_DIR);
            // retangulo de seta esquerda
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 160 - 5, Placa_Desc_Y + 430 - 5, TxSetaEsq.Width + 10, TxSetaEsq.Height + 10), (int)eOpcoes.SetaEsquerda);
            // retangulo de seta direita
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 433  - 5, Placa_Desc_Y + 430 - 5, TxSetaDir.Width + 10, TxSetaDir.Height + 10), (int)eOpcoes.SetaDireita);
            // retangulo de play
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 9, Placa_Desc_Y + 514, 214, 48), (int)eOpcoes.Play);
            // retangulo de back
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 406, Placa_Desc_Y + 514, 215, 48), (int)eOpcoes.Back);
        }

        /// <summary>
        /// Returns true when the level before the selection is locked. Selection 0 checks level 19.
        /// </summary>
        bool VerificaLevelAnteriorBloqueado()
        {
            int ant = IdxLevelSel - 1;

            if (ant < 0)
                ant = 19;

            if (Mundo.LevelLiberado(ant))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns true when the level after the selection is locked. Selection 19 checks level 0.
        /// </summary>
        bool VerificaLevelSeguinteBloqueado()
        {
            int seg = IdxLevelSel + 1;

            if (seg == TOTAL_LEVEL)
                seg = 0;

            if (Mundo.LevelLiberado(seg))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Checks the level two ahead, wrapping at each step. For example, 18 leads to 0, and 19
        /// leads to 1.
        /// </summary>
        bool VerificaLevelSeguinteAoSeguinteBloqueado()
        {
            int seg = IdxLevelSel + 1;

            if (seg == TOTAL_LEVEL)
                seg = 0;

            seg++;

            if (seg == TOTAL_LEVEL)
                seg = 0;

            if (Mundo.LevelLiberado(seg))
                return false;
            else
                return true;
        }

        //
        // Sempre que entra na tela, selecionar levels
        //
        void CampaignMenu_OnIniciarEntrada()
        {
            // Both are set to 9 on every entry, before any preview calls SetaCenario.
            Mundo.LimiteX = Mundo.LimiteY = 9;

            // Focus always starts on the strip. Saida and Entrada are cleared so that no
            // transition from an earlier visit is reused.
            IdxOpcoes = (int)eOpcoes.SelecionarLevel;
            Saida = null;
            Entrada = null;
            // Resets both IdxLevelSel and Inicio, so each entry selects the furthest unlocked
            // level rather than the one chosen last time.
            AlteraLevelSelecionado();

            IsLevelSeguinteBloqueado = VerificaLevelSeguinteBloqueado();
            IsLevelSeguinteAoSeguinteBloqueado = VerificaLevelSeguinteAoSeguinteBloqueado();
            IsLevelAnteriorBloqueado = VerificaLevelAnteriorBloqueado();


            // entrando depois de completar um level
            if (Origem == TelaPool.LevelComplete || Origem == TelaPool.GameOver)
            {
                // Arriving from LevelComplete or GameOver restarts the menu music and fades in
                // from the origin screen's state.
                SomPool.TocarMusicaMenu();
                Entrada = TelaEntradaLevelComplete;

                TelaPool.FundoCidade.SetarTerceiraPlacas();

                // Origin is cast to TelaCityRain to read its EstadoJogo.
                TelaEntradaLevelComplete.SalvaEstadoParaTx(GameStates.SelecionarCampanha, ((TelaCityRain)Origem).EstadoJogo);
            }

            // When the next level is locked, the strip viewport starts narrowed so the cover sits
            // where the next marker would be.
            if (IsLevelSeguinteBloqueado)
                offset_viewport_level = OFFSET_VIEWPORT_LEVEL_MAX;
            else
                offset_viewport_level = 0;


            // Runs again so that VpLevel's width reflects the new offset.
            CalcViewPorts();

            // 0 shows the next cover in place; 60 pushes it right, ready to slide in.
            if (IsLevelSeguinteBloqueado)
                PosLevelSeguinteBloqueado = new Vector2(0, 0);
            else
                PosLevelSeguinteBloqueado = new Vector2(60, 0);

            

            // 0 shows the previous cover in place; -66 keeps it pushed aside.
            if (IsLevelAnteriorBloqueado)
                PosLevelAntBloqueado = new Vector2(0, 0);
            else
                PosLevelAntBloqueado = new Vector2(-66, 0);
        }
        
        //
        // determina o ration do desenho
        //
        float Ratio()
        {
            // While the city background animates, the board scale follows its RatioGeral through
            // RegraDe3. Otherwise the scale is 1.
            if (TelaPool.FundoCidade.Animar)
                return 1.0f + CityRain.RegraDe3(0.2f, -0.4f, RATIO_NORMAL - TelaPool.FundoCidade.RatioGeral);
            else
                return 1;
        }

        void DeterminaIndices()
        {
            // Called before IdxLevelSel moves. For example, with selection 1, IdxLvAnt is 0,
            // IdxLvAntAoAnt is 19 and IdxLvAtual is 1.
            IdxLvAnt = IdxLevelSel - 1;
            if (IdxLvAnt == -1)
                IdxLvAnt = 19;
            IdxLvAntAoAnt = IdxLvAnt - 1;
            if (IdxLvAntAoAnt == -1)
                IdxLvAntAoAnt = 19;
            IdxLvAtual = IdxLevelSel;
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            // verificar estado do mouse
            if (InputPool.MoveuMouse())
            {
                // Polled only when the mouse moves, so IdxMouse keeps its last value while the
                // mouse is still.
                IdxMouse = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);


                if (IdxMouse == (int)eOpcoes.SetaEsquerda || IdxMouse == (int)eOpcoes.SetaDireita || IdxMouse == LEVEL_ESQ || IdxMouse == LEVEL_DIR)
                    IdxOpcoes = (int)eOpcoes.SelecionarLevel;
                else
                    IdxOpcoes = IdxMouse;
            }

            // Checar se apertou esquerda ou direita para selecionar Levels

            if (IdxOpcoes == (int)eOpcoes.SelecionarLevel)
            {
                // Set when a right step is accepted, so a left request in the same update is
                // ignored.
                bool direitaTratada = false;

                // Right comes from the mapped action or from the left button being held over the
                // right arrow or right quarter. Because the button state is read on every update,
                // holding it keeps stepping each time a slide ends.
                if (InputPool.AcaoRight(true) || ((IdxMouse == (int)eOpcoes.SetaDireita || IdxMouse == LEVEL_DIR) && InputBaixoNivel.MouseState.LeftButton == ButtonState.Pressed))
                {
                    if (!DireitaPressionado && !EsquerdaPressionado)
                    {
                        direitaTratada = true;

                        // A step happens only if the next level, with wrap-around, is unlocked.
                        if (!VerificaLevelSeguinteBloqueado())
                        {
                            // Read before the index moves, so during this slide it describes the
                            // level before the one being left.
                            IsLevelAnteriorBloqueado = VerificaLevelAnteriorBloqueado();

                            Sound.TocarSomConfirma();
                            DeterminaIndices();

                            // Moving right from 19 wraps to 0.
                            if (IdxLevelSel < TOTAL_LEVEL - 1)
                                IdxLevelSel++;
                            else if (IdxLevelSel == TOTAL_LEVEL - 1)
                                IdxLevelSel = 0;

                            DireitaPressionado = true;

                            // Recomputed for the new selection so that the coming slide moves the
                            // right covers.
                            IsLevelSeguinteBloqueado = VerificaLevelSeguinteBloqueado();
                            IsLevelSeguinteAoSeguinteBloqueado = VerificaLevelSeguinteAoSeguinteBloqueado();
                        }
                    }
                }

                if (!direitaTratada && (InputPool.AcaoLeft(true) || ((IdxMouse == (int)eOpcoes.SetaEsquerda || IdxMouse == LEVEL_ESQ) && InputBaixoNivel.MouseState.LeftButton == ButtonState.Pressed)))
                {
                    // Left also requires that no slide is running and that the previous level,
                    // with wrap-around, is unlocked.
                    if (!DireitaPressionado && !EsquerdaPressionado && !VerificaLevelAnteriorBloqueado())
                    {
                        Sound.TocarSomConfirma();
                        DeterminaIndices();

                        // Moving left from 0 wraps to 19.
                        if (IdxLevelSel > 0)
                            IdxLevelSel--;
                        else if (IdxLevelSel == 0)
                            IdxLevelSel = TOTAL_LEVEL - 1;

                        EsquerdaPressionado = true;
                        IsLevelSeguinteBloqueado = VerificaLevelSeguinteBloqueado();
                        IsLevelSeguinteAoSeguinteBloqueado = VerificaLevelSeguinteAoSeguinteBloqueado();
                        IsLevelAnteriorBloqueado = VerificaLevelAnteriorBloqueado();
                    }
                }
            }
            else if (InputPool.AcaoLeft(false) || InputPool.AcaoRight(false))
            {
                // When focus is off the strip, left and right swap between Play and Back. Any
                // other focus returns to the strip.
                if (IdxOpcoes == (int)eOpcoes.Play)
                {
                    IdxOpcoes = (int)eOpcoes.Back;
                    IdxMouse = (int)eOpcoes.Back;
                }
                else if (IdxOpcoes == (int)eOpcoes.Back)
                {
                    IdxOpcoes = (int)eOpcoes.Play;
                    IdxMouse = (int)eOpcoes.Play;

                }
                else
                {
                    Sound.TocarSomConfirma();
                    IdxOpcoes = (int)eOpcoes.SelecionarLevel;
                    IdxMouse = (int)eOpcoes.SelecionarLevel;
                }
            }

            // verificar estado do confirma
            if (InputPool.AcaoConfirma(false))
            {
                // Starts a level when Play is focused, or when the strip is focused and the
                // confirm was not a left click. A click on the strip therefore only steps the
                // selection.
                if (IdxOpcoes == (int)eOpcoes.Play || (!InputBaixoNivel.MouseClicked(eMouseButton.Left) && IdxOpcoes == (int)eOpcoes.SelecionarLevel))
                {
                    if (IdxLevelSel != -1)
                    {
                        // passar frequencia de blocos
                        Mundo.Customizar.FrequenciaBlocos = FREQUENCIA_BLOCOS;

                        // verificar se level esta liberado
                        if (Mundo.LevelLiberado(IdxLevelSel))
                        {
                            // Index 0 leaves with a fade to IntroBriefing. Neither the scenario
                            // nor the fall speed is set on this path.
                            if (IdxLevelSel == 0)
                            {
                                Saida = TelaSaidaIntro;
                                TelaSaidaIntro.SalvaEstadoParaTx(GameStates.IntroBriefing, GameStates.SelecionarCampanha);
                                Sair(TelaPool.IntroBriefing);
                            }
                            else if (!IsTrial || (IsTrial && IdxLevelSel <= 3)) // entrando de fato no jogo (todos levels se nao tiver em trial, ou se estiver mas for menor que o 3, que é o tres em questão
                            {
                                // A full version accepts every unlocked level. In trial, only
                                // indices 1 to 3 reach this branch (titles Level 2 to Level 4).
                                Sound.TocarSomConfirma();
                                // Ajustes finos para o level, passando cenario e velocidade de queda do level
                                Mundo.CenarioAtual = CENARIOS[IdxLevelSel];
                                Mundo.VelCaida = VEL_CAIDA_CENARIOS[IdxLevelSel];

                                // começa o jogo, inicia valores d variaveis
                                NovoGame();

                                // finalmente trocar de tela, e entrar no jogo normalmente!
                                Saida = TelaIniciaJogo;
                                Sair(TelaPool.DicasJogo);
                            }
                            else if(IsTrial && IdxLevelSel > 3)  // Quer entrar depois do 3º level estando em trial (demo)
                            {
                                // In trial, indices above 3 open DemoPopUp with no exit
                                // transition.
                                Saida = null;
                                Sair(TelaPool.DemoPopUp);
                            }
                        }
                        else
                        {
                            // Nao faz nada (toca som apenas)
                            Sound.TocarSomDesab();
                        }
                    }
                }
                else if (IdxOpcoes == (int)eOpcoes.Back)
                {
                    VoltaMenuPlay();
                }
            }
            else if (InputPool.AcaoDown(false) || InputPool.AcaoUp(false))
            {
                // Up and down move focus between the strip and the Play/Back row. Any other focus
                // also goes back to the strip.
                if (IdxOpcoes == (int)eOpcoes.SelecionarLevel)
                {
                    IdxOpcoes = (int)eOpcoes.Play;
                    IdxMouse = (int)eOpcoes.Play;
                }
                else if (IdxOpcoes == (int)eOpcoes.Play || IdxOpcoes == (int)eOpcoes.Back)
                {
                    IdxOpcoes = (int)eOpcoes.SelecionarLevel;
                    IdxMouse = (int)eOpcoes.SelecionarLevel;
                }
                else
                {
                    IdxOpcoes = (int)eOpcoes.SelecionarLevel;
                    IdxMouse = (int)eOpcoes.SelecionarLevel;
                }
            }
            else if (InputPool.AcaoCancelar(false))
            {
                // Cancel behaves like Back.
                VoltaMenuPlay();
            }

            // Adds only the Milliseconds component of the elapsed time. MovimentaTexturas resets
            // the counter on each step.
            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
        }

        void VoltaMenuPlay()
        {
            // Plays the back sound and leaves for PlayMenu through TelaVoltaPlayMenu.
            Sound.TocarSomVoltar();
            Saida = TelaVoltaPlayMenu;
            Sair(TelaPool.PlayMenu);
        }

        //
        // Determina o tamanho do deslocamento
        //
        void DeterminaMovimentacao()
        {
            // Runs on every draw after OnUpdate but starts a slide only while none is running, so
            // it consumes a new step request once.
            if (!Rodando)
            {
                if (DireitaPressionado)
                {
                    // Right uses the gap before the old selection. For example, moving from 3 to 4
                    // gives POS_INICIAL_LEVEL[3] - POS_INICIAL_LEVEL[2] = 60. Arriving at 1 uses
                    // TxLevel.Width - 1094 instead.
                    Rodando = true;

                    // checar exceçao
                    if (IdxLevelSel == 1)
                        Movimentacao = TxLevel.Width - POS_INICIAL_LEVEL[19];
                    else
                        Movimentacao = POS_INICIAL_LEVEL[IdxLvAtual] - POS_INICIAL_LEVEL[IdxLvAnt];
                }
                else if (EsquerdaPressionado)
                {
                    // Left uses the gap between the two levels before the old selection. For
                    // example, moving from 5 to 4 gives 237 - 177 = 60. Arriving at 0 uses
                    // TxLevel.Width - 1094.
                    Rodando = true;
                    
                    // checar exceçao
                    if (IdxLevelSel == 0)
                        Movimentacao = TxLevel.Width - POS_INICIAL_LEVEL[19];
                    else
                        Movimentacao = POS_INICIAL_LEVEL[IdxLvAnt] - POS_INICIAL_LEVEL[IdxLvAntAoAnt];
                }
            }
        }

        void TrocaTexturasPos()
        {
            // Runs only while idle and only on an exact match. At selection 1, an Inicio of -1160
            // becomes 0; at selection 18, an Inicio of 981 becomes -179.
            if (IdxLevelSel == 1 && !Rodando)
            {
                if (Inicio == TXLEVEL_COMECO_ESQ)
                    Inicio = TXLEVEL_COMECO_DIR;
            }
            else if (IdxLevelSel == 18 && !Rodando)
            {
                if (Inicio == TXLEVEL_FIM_DIR)
                    Inicio = TXLEVEL_FIM_ESQ;
            }
        }

        void SetaCenario()
        {
            // Also calls NovoGame, and is used for the preview on every frame it is shown.
            Mundo.CenarioAtual = CENARIOS[IdxLevelSel];
            NovoGame();
        }

        //
        // efetuar a movimentacao das texturas
        //
        void MovimentaTexturas()
        {
            // One step per draw once at least 2 ms have accumulated.
            if (TempoPassado >= ROTACAO_TEMPO)
            {
                TempoPassado = 0;

                if (Rodando)
                {
                    if (DireitaPressionado)
                    {
                        if (IsLevelSeguinteBloqueado)
                        {
                            // When the next level is locked, its cover slides left with the strip
                            // while the strip viewport narrows 5 pixels per step. Both stop at
                            // their clamps.
                            offset_viewport_level = MathHelper.Clamp(offset_viewport_level + ROTACAO_PIXEL, 0, 55);
                            VpLevel.Width = MathHelper.Clamp((VpLevel.Width - ROTACAO_PIXEL), 105, 160);
                            PosLevelSeguinteBloqueado.X -= ROTACAO_PIXEL;
                        }

                        if (IsLevelAnteriorBloqueado)
                        {
                             PosLevelAntBloqueado.X -= ROTACAO_PIXEL;
                        }

                        // Inicio rises, so the strip moves left by the same 5 pixels that are
                        // taken off Movimentacao.
                        Movimentacao -= ROTACAO_PIXEL;
                        Inicio += ROTACAO_PIXEL;

                        if (Movimentacao <= 0)
                        {
                            // Undoes any overshoot one pixel at a time. For example, with a
                            // distance of 57, twelve steps leave Movimentacao at -3; three passes
                            // bring it back to 0 and take 3 off Inicio, for a net move of 57. The
                            // previous cover is pulled back by the same amount.
                            while (Movimentacao != 0)
                            {

                                if (IsLevelAnteriorBloqueado)
                                {
                                    PosLevelAntBloqueado.X += 1;
                                }

                                Movimentacao++;
                                Inicio--;
                            }
                            Rodando = false;
                            DireitaPressionado = false;
                        }
                    }
                    else if (EsquerdaPressionado)
                    {
                        // Moving left, the strip widens again and the next cover moves out when
                        // the level two ahead is locked. That level is the new selection's
                        // next-to-next, since the check was done after the index moved.
                        if (IsLevelSeguinteAoSeguinteBloqueado)
                        {
                            offset_viewport_level = MathHelper.Clamp(offset_viewport_level - ROTACAO_PIXEL, 0, 55);
                            VpLevel.Width = MathHelper.Clamp((VpLevel.Width + ROTACAO_PIXEL), 105, 160);
                            PosLevelSeguinteBloqueado.X += ROTACAO_PIXEL;
                        }


                        if (IsLevelAnteriorBloqueado)
                        {
                            PosLevelAntBloqueado.X += ROTACAO_PIXEL;
                        }

                        
                        // Inicio falls, so the strip moves right.
                        Movimentacao -= ROTACAO_PIXEL;
                        Inicio -= ROTACAO_PIXEL;

                        if (Movimentacao <= 0)
                        {
                            // Mirror of the right-hand overshoot correction: Movimentacao counts
                            // up to 0 and Inicio is raised by the overshoot.
                            while (Movimentacao != 0)
                            {

                                if (IsLevelAnteriorBloqueado)
                                {
                                    PosLevelAntBloqueado.X -= 1;
                                }
 
                                Movimentacao++;
                                Inicio++;
                            }
                            Rodando = false;
                            EsquerdaPressionado = false;
                        }
                    }
                }
            }
        }

        void DesenhaMiniCenario()
        {
            // Shown only while idle in the Normal state.
            if (!Rodando && Estado == PeldaDor.Tela.EstadoTela.Normal)
            {
                if (Mundo.LevelLiberado(IdxLevelSel))
                {
                    // SetaCenario runs NovoGame on every frame the preview is visible. The preview
                    // is then drawn into the reduced viewport.
                    SetaCenario();
                    DrawPlaying(VpMiniTabuleiro);
                }
                else
                {
                    // A locked level shows the block image at a fixed offset from the board corner
                    // instead of a preview.
                    SprBatch.Begin(SpriteBlendMode.AlphaBlend);
                    SprBatch.Draw(TxBlockedLevelImagem, (Vp.Trans(Placa_Desc_X + 122, Placa_Desc_Y + 183)), Color.White);
                    SprBatch.End();
                }
            }
        }
        
        void DesenhaTextos()
        {
            // Draws into a batch that the caller has already begun. Nothing is drawn during a
            // slide.
            if (!Rodando && Estado == PeldaDor.Tela.EstadoTela.Normal)
            {
                TimeSpan ts;
                Vector2 posString;
                if (Mundo.LevelLiberado(IdxLevelSel))
                {
                    posString = new Vector2() ;
                    // The shown number is the index plus one. For example, index 0 gives "Level 1:
                    // Oran".
                    string textTitulo = "Level " + (IdxLevelSel + 1).ToString() + ": " + NOMES_CENARIOS[IdxLevelSel];
                    // titulo
                    posString.X = (Placa_Desc_X + TxPlacaPrincipal.Width / 2 - FonteTitulo.MeasureString(textTitulo).X / 2);
                    posString.Y = POS_Y_TITULO;
                    SprBatch.DrawString(FonteTitulo, textTitulo, Vp.Trans(posString), Color.White);

                    // texto "times"
                    posString.X = Placa_Desc_X + TxPlacaPrincipal.Width - FonteTemposTexto.MeasureString(Mundo.Textos.GetString(eStrings.FontTimesCampaign)).X -25;
                    // The label is right-aligned 25 pixels inside the board's right edge, at Y
                    // 148.
                    posString.Y = 148;
                    SprBatch.DrawString(FonteTemposTexto, Mundo.Textos.GetString(eStrings.FontTimesCampaign), Vp.Trans(posString), Color.White);

                    // The five times are drawn at Y 172, 191, 210, 229 and 248, 19 pixels apart.
                    posString.Y += 24;
                    // tempo do primeiro cenario
                    ts = TAMANHO_TEMPO;
                    // centralizar para a esquerda
                    posString.X = Placa_Desc_X + TxPlacaPrincipal.Width - FonteTempos.MeasureString(CityRain.tsToString(ts)).X-23;
                    for (int i = 0; i < 5; i++)
                    {
                        // Each stored value is read as ticks by the TimeSpan(long) constructor.
                        ts = new TimeSpan(Memoria.ProfileAtual.TempoLevels[IdxLevelSel][i]);
                        SprBatch.DrawString(FonteTempos, CityRain.tsToString(ts), Vp.Trans(posString), Color.White);
                        posString.Y += 19;
                    }
                }
                else
                {
                    // A locked level keeps its number but hides its name. For example, index 5
                    // gives "Level 6: ???".
                    string textTitulo = "Level " + (IdxLevelSel + 1).ToString() + ": ???";
                    Vector2 drawString = FonteTitulo.MeasureString(textTitulo);
                    Vector2 pos;
                    pos = new Vector2() ;
                    // titulo
                    pos.X = (Placa_Desc_X + TxPlacaPrincipal.Width / 2 - drawString.X / 2);
                    pos.Y = POS_Y_TITULO;
                    SprBatch.DrawString(FonteTitulo, textTitulo, Vp.Trans(pos), Color.White);
                }
            }
        }

        protected override void OnDraw()
        {
            base.OnDraw();

            // precisa para o ratio do efeito
            CalcDesc();

            CalcViewPorts();

            // A step runs before a new slide starts, so a slide requested in this frame first
            // moves on the next draw.
            MovimentaTexturas();

            DeterminaMovimentacao();


            // ---------------------------------------
            // Desenha background
            // ---------------------------------------
            if (Estado == PeldaDor.Tela.EstadoTela.Normal || Entrada == TelaEntradaLevelComplete)
                TelaPool.FundoCidade.Draw(PeldaDor.Tela.EstadoTela.Normal);

            SprBatch.Begin(SpriteBlendMode.AlphaBlend);
            // ---------------------------------------
            // Desenha placa principal
            // ---------------------------------------
            SprBatch.Draw(TxPlacaPrincipal, Vp.Trans(Placa_Desc_X, Placa_Desc_Y), null, Color.White, 0, Vector2.Zero, Ratio(), SpriteEffects.None, 0);

            // The Begin above is ended at the End inside this block when the state is Normal, and
            // at the final End otherwise, so Begin and End always pair.
            if (Estado == PeldaDor.Tela.EstadoTela.Normal)
            {
                // setas graficas
                if (IdxOpcoes == (int)eOpcoes.Play)
                {
                    // At most one highlight is drawn, in priority order: Play, Back, right arrow,
                    // left arrow.
                    SprBatch.Draw(TxPlay, Vp.Trans(PosOpcoes[(int)eOpcoes.Play]), Color.White);
                }
                else if (IdxOpcoes == (int)eOpcoes.Back)
                {
                    SprBatch.Draw(TxBack, Vp.Trans(PosOpcoes[(int)eOpcoes.Back]), Color.White);
                }
                else if (IdxMouse == (int)eOpcoes.SetaDireita)
                {
                    SprBatch.Draw(TxSetaDir, Vp.Trans(PosOpcoes[(int)eOpcoes.SetaDireita]), Color.White);
                }
                else if (IdxMouse == (int)eOpcoes.SetaEsquerda)
                {
                    SprBatch.Draw(TxSetaEsq, Vp.Trans(PosOpcoes[(int)eOpcoes.SetaEsquerda]), Color.White);
                }

                SprBatch.End();

                // VpLevel clips the strip. The second copy, one texture width further left, fills
                // the gap when Inicio is negative; it is skipped when the previous level is
                // locked.
                GraphicsViewPort = VpLevel;
                // textura de level
                SprBatch.Begin(SpriteBlendMode.AlphaBlend);
                SprBatch.Draw(TxLevel, Vp.Trans(-Inicio, 0), Color.White);
                if (!IsLevelAnteriorBloqueado)
                    SprBatch.Draw(TxLevel, Vp.Trans(-Inicio - TxLevel.Width, 0), Color.White);
                SprBatch.End();
                               

                // Both covers are drawn in the Normal state; their offsets and viewports decide
                // how much of each shows.
                GraphicsViewPort = VpLevelSeguinteBloqueado;
                SprBatch.Begin(SpriteBlendMode.AlphaBlend);
                SprBatch.Draw(TxBlockedLevel, PosLevelSeguinteBloqueado, Color.White);
                SprBatch.End();

                GraphicsViewPort = VpLevelAnteriorBloqueado;
                SprBatch.Begin(SpriteBlendMode.AlphaBlend);
                SprBatch.Draw(TxBlockedLevel, PosLevelAntBloqueado, Color.White);
                SprBatch.End();
                
                GraphicsViewPort = VpLevelSel;
                SprBatch.Begin(SpriteBlendMode.AlphaBlend);
                // textura de level amarelo embaixo das opcoes de seta esq e dir
                if (IdxMouse == (int)eOpcoes.SetaEsquerda || IdxMouse == (int)eOpcoes.SetaDireita || IdxOpcoes == (int)eOpcoes.SelecionarLevel)
                {
                    // The -51 cancels VpLevelSel's 51-pixel shift, so the yellow strip lines up
                    // with the white one under it.
                    SprBatch.Draw(TxLevelSel, Vp.Trans((-Inicio - 51), 0), Color.White);
                    SprBatch.Draw(TxLevelSel, Vp.Trans((-Inicio - TxLevel.Width) - 51, 0), Color.White);
                }
            }
            SprBatch.End();

            // Restored before the preview and drawn again before the texts, so neither is clipped
            // by a strip viewport.
            GraphicsViewPort = VpPadraoCampanha;

            DesenhaMiniCenario();

            GraphicsViewPort = VpPadraoCampanha;
            // setar textos
            SprBatch.Begin(SpriteBlendMode.AlphaBlend);
            DesenhaTextos();
            SprBatch.End();

            // Runs last, after a slide may have ended in this frame's MovimentaTexturas, so the
            // wrap applies before the next frame's step.
            TrocaTexturasPos();
        }
    }
}
