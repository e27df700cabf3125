/*
 * Runs the quick-play setup screen. The player picks a preset difficulty, or tunes four modifiers
 * and the board size, with keys or mouse; the chosen values are then stored in GameCore.Mundo and
 * the screen moves on to the game. The constructor loads textures, derives on-screen positions
 * from the board offset and builds three mouse hit-test groups. Each entry into the screen resets
 * focus and applies a difficulty. Each update first refreshes focus from the mouse and then runs
 * at most one key action, while drawing recomputes the offset and paints highlights from IdxOpcao,
 * IdxDificul, IdxDificulSel, OptModif and IdxTabuleiro; in trial mode most changes open the demo
 * pop-up instead.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameCore;
using PeldaDor;
using PeldaDor.Mouse;
#endregion

namespace CityRain
{
    internal class QuickPlayConf : TelaCityRain, ITelaPlaca
    {
        // ------------------------------------------------------------------------------
        #region Consts
        const int MOUSE_OPCOES = 0, MOUSE_DIFICUL = 1, MOUSE_MODIF = 2;
        /// <summary>
        /// Ratio() compares the background's RatioGeral against this value, and the difference
        /// drives the board scale.
        /// </summary>
        const float RATIO_NORMAL = 1.4f;
        const int MODIFICADORES = 4;
        /// <summary>
        /// It is also the wrap limit in ModifMove and the column count of VALORES_MODIF.
        /// </summary>
        const int MODIF_VALORES = 5; // valores por cada opção
        /// <summary>
        /// Mouse hit areas for modifier cells use this fixed height instead of the row height from
        /// ModifTamY.
        /// </summary>
        const int MODIF_ALTURA_MOUSE = 20;

        /// <summary>
        /// Top-left of the modifier grid relative to the board; cell coordinates from ModifPosX and
        /// ModifPosY are added to it.
        /// </summary>
        static readonly Vector2 POS_MODIF_INICIO = new Vector2(240, 127);

        /// <summary>
        /// Rows are indexed by IndexModif (0 rounds, 1 time in minutes, 2 fall speed, 3 block
        /// frequency) and columns by OptModif, which for a preset equals the difficulty index;
        /// Normal (2) gives 150 rounds, 7 minutes, speed 0.4 and frequency 25.
        /// </summary>
        static readonly float[,] VALORES_MODIF =
        {
            {50, 75,  150,200, 300},
            { 3,  5,   7, 10,  -1},
            {0.1f,0.2f,0.4f,0.8f,1.6f},
            {0,  10,  25,  45, 70},
            {7,   8,   9,  10, 11},
        };

        #endregion
        // ------------------------------------------------------------------------------
        #region Enums
        enum eDificul
        {
            /// <summary>
            /// VeryEasy to VeryHard index RectDificul, PosDificul and DIFICUL_TABULEIRO; Custom
            /// marks a selection changed by hand and has no cell of its own.
            /// </summary>
            VeryEasy,
            Easy,
            Normal,
            Hard,
            VeryHard,
            Custom,
            TOTAL
        }

        enum eDirecao
        {
            Direita,
            Esquerda,
        }
        /// <summary>
        /// Values before INICIO are targets reached through the mouse, except Dificuldade, which
        /// keys also reach; values after INICIO follow the vertical key order. NumRounds to Blocks
        /// are in the same order as the VALORES_MODIF rows, so subtracting NumRounds gives the row.
        /// </summary>
        internal enum eOpcoes
        {
            SetaEsq,
            SetaDir,
            Modificadores,
            Dificuldade,
            INICIO,
            NumRounds,
            MaxTime,
            SpeedFall,
            Blocks,
            SizeBoard,
            Play,
            Voltar,
            TOTAL
        }
        enum eTabuleiros
        {
            /// <summary>
            /// Each value equals the board side length, so it serves both as the index into
            /// TxTabuleiros and as the size stored in LimiteX and LimiteY; TOTAL is the exclusive
            /// bound used when wrapping.
            /// </summary>
            Size5x5 = 5,
            Size6x6 = 6,
            Size7x7 = 7,
            Size8x8 = 8,
            Size9x9 = 9,
            TOTAL = 10,
        }
        #endregion
        // ------------------------------------------------------------------------------
        #region Fields

        private Vector2 PosTabuleiro;

        /// <summary>
        /// Board size for each preset difficulty, indexed by IdxDificulSel; there is no entry for
        /// Custom, so SetaDificul must only run with a preset selected.
        /// </summary>
        eTabuleiros[] DIFICUL_TABULEIRO = new eTabuleiros[]
        {
            eTabuleiros.Size9x9,
            eTabuleiros.Size9x9,
            eTabuleiros.Size9x9,
            eTabuleiros.Size8x8,
            eTabuleiros.Size7x7,
        };

        /// <summary>
        /// Sized to TOTAL so a board side length can index it directly; only slots 5 to 9 are
        /// loaded.
        /// </summary>
        Texture2D[] TxTabuleiros = new Texture2D[(int)eTabuleiros.TOTAL];
        Texture2D TxSetaDir, TxSetaEsq, TxModif;
        /// <summary>
        /// ModifPosX and ModifPosY hold grid line coordinates inside TxModif, and the Tam arrays
        /// hold the gaps between consecutive lines, so 6 X lines give 5 column widths and 5 Y lines
        /// give 4 row heights.
        /// </summary>
        int[] ModifPosX, ModifTamX, ModifPosY, ModifTamY;
        Texture2D TxDificul, TxDificulBranco;
        Rectangle[] RectDificul;
        /// <summary>
        /// Chosen column (0 to 4) for each of the four modifiers, indexed like the VALORES_MODIF
        /// rows.
        /// </summary>
        int[] OptModif = new int[MODIFICADORES];
        Vector2[] PosDificul = new Vector2[(int)eDificul.TOTAL];
        Texture2D[] TxOpcoes = new Texture2D[(int)eOpcoes.TOTAL];
        Vector2[] PosOpcoes = new Vector2[(int)eOpcoes.TOTAL];
        Vector2 PosSetaDir, PosSetaEsq;

        /// <summary>
        /// Focused item as an eOpcoes value, or -1 when nothing is focused; the key handlers and
        /// OnDraw all read it.
        /// </summary>
        internal int IdxOpcao;
        /// <summary>
        /// IdxDificul is the difficulty under the cursor or key focus, -1 when the mouse misses
        /// every cell. IdxDificulSel is the one applied to OptModif and the board, or Custom once
        /// anything is changed by hand.
        /// </summary>
        int IdxDificul, IdxDificulSel;
        /// <summary>
        /// Hovered modifier cell packed by CodModifUnir, or -1 when none.
        /// </summary>
        int IdxModif = -1;

        /// <summary>
        /// Current board side, 5 to 9, also used as the index into TxTabuleiros.
        /// </summary>
        int IdxTabuleiro;

        MouseControl MousePool;

        /// <summary>
        /// Transitions placed in Saida before leaving: one for going back to the play menu, one for
        /// starting a game.
        /// </summary>
        PlacasTrans TelaVoltaPlayMenu, TelaIniciaJogo;
        #endregion
        // ------------------------------------------------------------------------------
        #region "Properties"

        public Texture2D TxPlacaPrincipal { get; set; }

        /// <summary>
        /// Screen X and Y of the board's top-left corner, set by CalcDesloc; most positions are
        /// built by adding to these.
        /// </summary>
        public int Placa_Desc_X { get; set; }

        public int Placa_Desc_Y { get; set; }
        #endregion
        // ------------------------------------------------------------------------------
        #region Constructor

        internal QuickPlayConf(CityRain game)
            : base(game)
        {
            EstadoJogo = GameStates.QuickPlayConf;
            TelaVoltaPlayMenu = new PlacasTrans(game, PlacasTrans.eOperacao.Entrando);
            TelaIniciaJogo = new PlacasTrans(game, PlacasTrans.eOperacao.Saindo);

            TxPlacaPrincipal = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\PlacaPrincipal"));
            // Board textures are named by side length and stored in the slot of the same number.
            for (int tam = (int)eTabuleiros.Size5x5; tam <= (int)eTabuleiros.Size9x9; tam++)
            {
                TxTabuleiros[tam] = Content.Load<Texture2D>(string.Format("Contents\\Textures\\QuickPlay\\{0}x{0}", tam));
            }
            TxSetaDir = Content.Load<Texture2D>("Contents\\Textures\\QuickPlay\\SetaAmarelaDir");
            TxSetaEsq = Content.Load<Texture2D>("Contents\\Textures\\QuickPlay\\SetaAmarelaEsq");
            TxModif = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_Modificadores"));
            TxDificul = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_Niveis"));
            TxDificulBranco = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\niveisBranco"));
            TxOpcoes[(int)eOpcoes.MaxTime] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_max_time"));
            TxOpcoes[(int)eOpcoes.Blocks] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_blocks"));
            TxOpcoes[(int)eOpcoes.Play] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_Play"));
            TxOpcoes[(int)eOpcoes.NumRounds] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_rounds"));
            TxOpcoes[(int)eOpcoes.SizeBoard] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_Size_board"));
            TxOpcoes[(int)eOpcoes.SpeedFall] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_Speed"));
            TxOpcoes[(int)eOpcoes.Voltar] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("QuickPlay\\S_Voltar"));

            // This must run before any PosNaPlaca call and before ConfigMouse, since both add
            // Placa_Desc_X and Placa_Desc_Y.
            CalcDesloc();

            RectDificul = new Rectangle[]
            {
                PosSprites.GetRectangle(ePosSprites.QuickPlayMenu_RectVeryEasy_Pos, ePosSprites.QuickPlayMenu_RectVeryEasy_Tam),
                PosSprites.GetRectangle(ePosSprites.QuickPlayMenu_RectEasy_Pos, ePosSprites.QuickPlayMenu_RectEasy_Tam),
                PosSprites.GetRectangle(ePosSprites.QuickPlayMenu_RectNormal_Pos, ePosSprites.QuickPlayMenu_RectNormal_Tam),
                PosSprites.GetRectangle(ePosSprites.QuickPlayMenu_RectHard_Pos, ePosSprites.QuickPlayMenu_RectHard_Tam),
                PosSprites.GetRectangle(ePosSprites.QuickPlayMenu_RectVeryHard_Pos, ePosSprites.QuickPlayMenu_RectVeryHard_Tam),
            };

            ModifPosX = new int[]
            {
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoX1).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoX2).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoX3).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoX4).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoX5).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoX6).X,
            };
            ModifPosY = new int[]
            {
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoY1).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoY2).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoY3).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoY4).X,
                (int)PosSprites.GetVector(ePosSprites.QuickPlayMenu_PontoY5).X,
            };

            // The width of column i is the distance to the next line; for example, lines at 0 and
            // 40 give a width of 40.
            ModifTamX = new int[ModifPosX.Length - 1];
            for (int i = 0; i < ModifTamX.Length; i++)
            {
                ModifTamX[i] = ModifPosX[i + 1] - ModifPosX[i];
            }
            ModifTamY = new int[ModifPosY.Length - 1];
            for (int i = 0; i < ModifTamY.Length; i++)
            {
                ModifTamY[i] = ModifPosY[i + 1] - ModifPosY[i];
            }

            // These positions are stored once, so they keep the board offset computed above;
            // PosModif, by contrast, adds the current offset on every call.
            PosTabuleiro = PosNaPlaca(ePosSprites.QuickPlayMenu_Tabuleiro);
            PosOpcoes[(int)eOpcoes.MaxTime] = PosNaPlaca(ePosSprites.QuickPlayMenu_MaxTime);
            PosOpcoes[(int)eOpcoes.Blocks] = PosNaPlaca(ePosSprites.QuickPlayMenu_Blocks);
            PosOpcoes[(int)eOpcoes.Play] = PosNaPlaca(ePosSprites.QuickPlayMenu_Play);
            PosOpcoes[(int)eOpcoes.NumRounds] = PosNaPlaca(ePosSprites.QuickPlayMenu_NumRounds);
            PosOpcoes[(int)eOpcoes.SizeBoard] = PosNaPlaca(ePosSprites.QuickPlayMenu_SizeBoard);
            PosOpcoes[(int)eOpcoes.SpeedFall] = PosNaPlaca(ePosSprites.QuickPlayMenu_SpeedFall);
            PosOpcoes[(int)eOpcoes.Voltar] = PosNaPlaca(ePosSprites.QuickPlayMenu_Back);
            PosDificul[(int)eDificul.VeryEasy] = PosNaPlaca(ePosSprites.QuickPlayMenu_VeryEasy);
            PosDificul[(int)eDificul.Easy] = PosNaPlaca(ePosSprites.QuickPlayMenu_Easy);
            PosDificul[(int)eDificul.Normal] = PosNaPlaca(ePosSprites.QuickPlayMenu_Normal);
            PosDificul[(int)eDificul.Hard] = PosNaPlaca(ePosSprites.QuickPlayMenu_Hard);
            PosDificul[(int)eDificul.VeryHard] = PosNaPlaca(ePosSprites.QuickPlayMenu_VeryHard);
            PosSetaDir = PosNaPlaca(ePosSprites.QuickPlayMenu_SetaDir);
            PosSetaEsq = PosNaPlaca(ePosSprites.QuickPlayMenu_SetaEsq);

            // ConfigMouse builds its hit areas from every position, rectangle and texture prepared
            // above.
            ConfigMouse();

            // The subscription resets state on every later entry, and the direct call gives the
            // first showing the same starting state.
            OnIniciarEntrada += new Tela.OnEvento(QuickPlayConf_OnIniciarEntrada);
            QuickPlayConf_OnIniciarEntrada();
        }

        /// <summary>
        /// Turns a board-relative sprite point into screen coordinates using the offset in effect
        /// at the time of the call.
        /// </summary>
        private Vector2 PosNaPlaca(ePosSprites pos)
        {
            Vector2 v = PosSprites.GetVector(pos);
            return new Vector2(Placa_Desc_X + v.X, Placa_Desc_Y + v.Y);
        }

        private void QuickPlayConf_OnIniciarEntrada()
        {
            // Clears any exit transition left from the previous visit.
            Saida = null;
            IdxTabuleiro = (int)eTabuleiros.Size5x5;
            // In trial mode only VeryEasy may be selected. Focus jumps to Play unless the player
            // is returning from the demo pop-up, in which case the earlier focus and hover are
            // kept.
            if (IsTrial)
            {
                if (!(Origem is DemoPopUp))
                {
                    IdxOpcao = (int)eOpcoes.Play;
                    IdxDificul = (int)eDificul.VeryEasy;
                }
                IdxDificulSel = (int)eDificul.VeryEasy;
            }
            else
            {
                // In the full game, focus starts on the rounds row and Normal is applied, so every
                // modifier starts at column 2.
                IdxOpcao = (int)eOpcoes.NumRounds;
                IdxDificul = (int)eDificul.VeryEasy;
                IdxDificulSel = (int)eDificul.Normal;
            }
            IdxModif = -1;
            // With VeryEasy or Normal selected, this copies the preset into OptModif and replaces
            // the 5x5 board set above with 9x9.
            SetaDificul();
        }
        #endregion
        // ------------------------------------------------------------------------------
        #region Score

        internal void MultiplicadorScore()
        {
            // The multiplier is a factor for the board size times a factor for block frequency.
            // For example, Normal gives 9x9 (0.7) and frequency 25, which matches column 2 (1.0),
            // so 0.7; VeryHard gives 7x7 (1.5) and 70 (1.3), so 1.95. It reads FrequenciaBlocos,
            // so it must run after that value is stored.
            GameCore.Mundo.Multiplicador = 1f;
            switch (IdxTabuleiro)
            {
                case (int)eTabuleiros.Size5x5:
                    GameCore.Mundo.Multiplicador *= 3f;
                    break;
                case (int)eTabuleiros.Size6x6:
                    GameCore.Mundo.Multiplicador *= 2f;
                    break;
                case (int)eTabuleiros.Size7x7:
                    GameCore.Mundo.Multiplicador *= 1.5f;
                    break;
                case (int)eTabuleiros.Size8x8:
                    GameCore.Mundo.Multiplicador *= 1f;
                    break;
                case (int)eTabuleiros.Size9x9:
                    GameCore.Mundo.Multiplicador *= 0.7f;
                    break;
            }

            // The frequency is compared with each column of the blocks row after truncating it to
            // int; a value matching no column leaves only the board factor.
            int idxBlocos = IndexModif(eOpcoes.Blocks);
            int frequencia = GameCore.Mundo.Customizar.FrequenciaBlocos;
            if (frequencia == (int)VALORES_MODIF[idxBlocos, 0])
                GameCore.Mundo.Multiplicador *= 0.7f;
            else if (frequencia == (int)VALORES_MODIF[idxBlocos, 1])
                GameCore.Mundo.Multiplicador *= 0.8f;
            else if (frequencia == (int)VALORES_MODIF[idxBlocos, 2])
                GameCore.Mundo.Multiplicador *= 1f;
            else if (frequencia == (int)VALORES_MODIF[idxBlocos, 3])
                GameCore.Mundo.Multiplicador *= 1.2f;
            else if (frequencia == (int)VALORES_MODIF[idxBlocos, 4])
                GameCore.Mundo.Multiplicador *= 1.3f;
        }
        #endregion
        // ------------------------------------------------------------------------------
        #region Mouse

        private void ConfigMouse()
        {
            // The id passed with each rectangle is what the code expects UpdateMouse to return
            // when the cursor is inside it.
            MousePool = new MouseControl();

            MousePool.CriaState(MOUSE_OPCOES);
            MousePool.AddRect(MOUSE_OPCOES, new Rectangle((int)PosDificul[0].X, (int)PosDificul[0].Y, TxDificul.Width, TxDificul.Height), (int)eOpcoes.Dificuldade);
            // The whole modifier area maps to Modificadores, and VerificaMouse then narrows it
            // down with the MOUSE_MODIF group.
            MousePool.AddRect(MOUSE_OPCOES, new Rectangle((int)POS_MODIF_INICIO.X + Placa_Desc_X, (int)POS_MODIF_INICIO.Y + Placa_Desc_Y, TxModif.Width, TxModif.Height), (int)eOpcoes.Modificadores);
            MousePool.AddRect(MOUSE_OPCOES, new Rectangle((int)PosSetaDir.X, (int)PosSetaDir.Y, TxSetaDir.Width, TxSetaDir.Height), (int)eOpcoes.SetaDir);
            MousePool.AddRect(MOUSE_OPCOES, new Rectangle((int)PosSetaEsq.X, (int)PosSetaEsq.Y, TxSetaEsq.Width, TxSetaEsq.Height), (int)eOpcoes.SetaEsq);
            // The rectangles for the NumRounds to SizeBoard labels take the size of each label's
            // highlight texture.
            for (int opt = (int)eOpcoes.NumRounds; opt <= (int)eOpcoes.SizeBoard; opt++)
            {
                MousePool.AddRect(MOUSE_OPCOES, new Rectangle((int)PosOpcoes[opt].X, (int)PosOpcoes[opt].Y, TxOpcoes[opt].Width, TxOpcoes[opt].Height), opt);
            }

            MousePool.CriaState(MOUSE_DIFICUL);
            for (int dif = 0; dif < (int)eDificul.Custom; dif++)
            {
                MousePool.AddRect(MOUSE_DIFICUL, new Rectangle((int)PosDificul[dif].X, (int)PosDificul[dif].Y, RectDificul[dif].Width, RectDificul[dif].Height), dif);
            }

            MousePool.CriaState(MOUSE_MODIF);
            // IndexModif(SizeBoard) is 4, so this covers the four modifier rows, each with five
            // value cells.
            for (int opcao = 0; opcao < IndexModif(eOpcoes.SizeBoard); opcao++)
            {
                for (int valor = 0; valor < MODIF_VALORES; valor++)
                {
                    // RectModif gives coordinates relative to the texture, so the grid origin and
                    // the board offset are added to place the cell on screen.
                    Rectangle rect = RectModif(valor, opcao);
                    rect.X += Placa_Desc_X + (int)POS_MODIF_INICIO.X;
                    rect.Y += Placa_Desc_Y + (int)POS_MODIF_INICIO.Y;
                    rect.Height = MODIF_ALTURA_MOUSE;
                    // Each id packs value and row; for example, value 3 in row 2 gives 32.
                    MousePool.AddRect(MOUSE_MODIF, rect, CodModifUnir(valor, opcao));
                }
            }

            // The Play and Back buttons use fixed offsets from the board instead of sprite
            // positions.
            MousePool.AddRect(MOUSE_OPCOES, new Rectangle(Placa_Desc_X + 20, Placa_Desc_Y + 514, 214, 47), (int)eOpcoes.Play);
            MousePool.AddRect(MOUSE_OPCOES, new Rectangle(Placa_Desc_X + 409, Placa_Desc_Y + 514, 215, 47), (int)eOpcoes.Voltar);
        }

        /// <summary>
        /// Decoding relies on opcao being below 10, which holds for the four rows.
        /// </summary>
        private int CodModifUnir(int valor, int opcao)
        {
            return valor * 10 + opcao;
        }

        private int CodModifGetValor(int idx)
        {
            // Integer part of code / 10; for example, 32 gives 3.
            return (int)Math.Floor(idx / 10d);
        }

        private int CodModifGetOpcao(int idx)
        {
            // The remainder after removing the value; for example, 32 - 30 = 2.
            return idx - CodModifGetValor(idx) * 10;
        }

        private void VerificaMouse()
        {
            // Focus follows the mouse only on frames where it moved, so a still cursor does not
            // overwrite key navigation.
            if (!InputPool.MoveuMouse())
                return;

            // The rest of the code treats -1 here as nothing focused.
            IdxOpcao = MousePool.UpdateMouse(MOUSE_OPCOES, InputPool.MouseX, InputPool.MouseY);
            if (IdxOpcao == (int)eOpcoes.Dificuldade)
            {
                // Hovering the difficulty strip picks the cell under the cursor, which may be -1
                // between cells, and drops any hovered modifier.
                IdxDificul = MousePool.UpdateMouse(MOUSE_DIFICUL, InputPool.MouseX, InputPool.MouseY);
                IdxModif = -1;
                return;
            }
            if (IdxOpcao == (int)eOpcoes.Modificadores)
            {
                IdxModif = MousePool.UpdateMouse(MOUSE_MODIF, InputPool.MouseX, InputPool.MouseY);
                if (IdxModif != -1)
                {
                    // A modifier cell focuses its row: code 32 is row 2, and 2 + NumRounds (5)
                    // gives SpeedFall (7), matching the key order.
                    IdxOpcao = CodModifGetOpcao(IdxModif);
                    IdxOpcao += (int)eOpcoes.NumRounds;
                    return;
                }
                // Inside the modifier area but off every cell, nothing is focused, so IdxOpcao
                // never stays at Modificadores.
                IdxOpcao = -1;
                return;
            }
            IdxModif = -1;
        }
        #endregion
        // ------------------------------------------------------------------------------
        #region Placa

        public float Ratio()
        {
            // While the city background animates, the board scale depends on how far RatioGeral is
            // from RATIO_NORMAL; otherwise the board is drawn at full size.
            if (TelaPool.FundoCidade.Animar)
            {
                return 1f + CityRain.RegraDe3(0.2f, -0.4f, RATIO_NORMAL - TelaPool.FundoCidade.RatioGeral);
            }
            return 1f;
        }

        public void CalcDesloc()
        {
            // Centres the scaled width horizontally and puts the scaled bottom edge at y = 720;
            // for example, a 600-pixel-high board at ratio 1 gets Y = 120.
            Placa_Desc_X = CityRain.CentralizaSpriteEmX(TxPlacaPrincipal.Width * Ratio());
            Placa_Desc_Y = (int)(720f - TxPlacaPrincipal.Height * Ratio());
        }
        #endregion
        // ------------------------------------------------------------------------------
        #region Update

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);
            // The mouse is checked first so key actions apply to the item now under the cursor,
            // and the else-if chain lets at most one key action run per frame, in this priority.
            VerificaMouse();

            if (InputPool.AcaoDown(false))
                AcaoDown();
            else if (InputPool.AcaoUp(false))
                AcaoUp();
            else if (InputPool.AcaoRight(false))
                AcaoLados(eDirecao.Direita);
            else if (InputPool.AcaoLeft(false))
                AcaoLados(eDirecao.Esquerda);
            else if (InputPool.AcaoConfirma(false))
                AcaoConfirma();
            else if (InputPool.AcaoCancelar(false))
                VoltaMenuPlay();
        }

        private void AcaoConfirma()
        {
            // With nothing focused there is nothing to confirm.
            if (IdxOpcao == -1)
                return;

            eOpcoes opcao = (eOpcoes)IdxOpcao;
            // Back plays its own sound inside VoltaMenuPlay, so the confirm sound is skipped for
            // it.
            if (opcao != eOpcoes.Voltar)
            {
                Sound.TocarSomConfirma();
            }

            switch (opcao)
            {
                case eOpcoes.Dificuldade:
                    // Confirming on the strip with no cell hovered does nothing, though the
                    // confirm sound has already played.
                    if (IdxDificul == -1)
                        return;
                    // Applies the hovered preset, overwriting all modifiers and the board.
                    IdxDificulSel = IdxDificul;
                    SetaDificul();
                    break;
                case eOpcoes.NumRounds:
                case eOpcoes.MaxTime:
                case eOpcoes.SpeedFall:
                case eOpcoes.Blocks:
                    // With no hovered cell, or one left in another row after the keys moved on, confirm
                    // steps the selected row's value right instead.
                    if (IdxModif == -1 || CodModifGetOpcao(IdxModif) + (int)eOpcoes.NumRounds != IdxOpcao)
                    {
                        ModifMove(eDirecao.Direita);
                        return;
                    }
                    // In trial mode, clicking a value opens the demo pop-up instead of changing
                    // anything.
                    if (IsTrial)
                    {
                        Sair(TelaPool.DemoPopUp);
                        return;
                    }
                    // Stores the clicked column in its row and marks the selection as Custom.
                    OptModif[CodModifGetOpcao(IdxModif)] = CodModifGetValor(IdxModif);
                    DificulCustom();
                    break;
                // The right arrow and confirming on the board-size label both step the board up.
                case eOpcoes.SetaDir:
                case eOpcoes.SizeBoard:
                    TabuleiroMove(eDirecao.Direita);
                    break;
                case eOpcoes.SetaEsq:
                    TabuleiroMove(eDirecao.Esquerda);
                    break;
                case eOpcoes.Play:
                    IniciarQuickPlay();
                    break;
                case eOpcoes.Voltar:
                    VoltaMenuPlay();
                    break;
            }
        }

        private void VoltaMenuPlay()
        {
            Sound.TocarSomVoltar();
            // Saida must be set before Sair so that the back transition is the one used.
            Saida = TelaVoltaPlayMenu;
            Sair(TelaPool.PlayMenu);
        }

        private void IniciarQuickPlay()
        {
            // Each modifier's chosen column is read from its VALORES_MODIF row and copied into the
            // new scenario or into GameCore.Mundo.
            GameCore.Mundo.CenarioAtual = new GameCore.cenPadrao();

            int idx = IndexModif(eOpcoes.NumRounds);
            GameCore.Mundo.CenarioAtual.NumRounds = (int)VALORES_MODIF[idx, OptModif[idx]];

            idx = IndexModif(eOpcoes.MaxTime);
            // The time row holds minutes.
            GameCore.Mundo.Customizar.TempoLimiteQuick = new TimeSpan(0, (int)VALORES_MODIF[idx, OptModif[idx]], 0);

            idx = IndexModif(eOpcoes.SpeedFall);
            GameCore.Mundo.VelCaida = VALORES_MODIF[idx, OptModif[idx]];

            idx = IndexModif(eOpcoes.Blocks);
            GameCore.Mundo.Customizar.FrequenciaBlocos = (int)VALORES_MODIF[idx, OptModif[idx]];

            // The board side length, 5 to 9, is used for both limits.
            GameCore.Mundo.LimiteX = GameCore.Mundo.LimiteY = IdxTabuleiro;

            NovoGame();
            // This runs after FrequenciaBlocos is set above, since the multiplier reads it.
            MultiplicadorScore();
            Saida = TelaIniciaJogo;
            Sair(TelaPool.DicasJogo);
        }

        /// <summary>
        /// Maps NumRounds to SizeBoard onto 0 to 4; for example, NumRounds (5) - INICIO (4) - 1 =
        /// 0.
        /// </summary>
        private static int IndexModif(eOpcoes opt)
        {
            return (int)opt - (int)eOpcoes.INICIO - 1;
        }

        private void SetaDificul()
        {
            // Trial mode allows only VeryEasy; any other choice leaves the modifiers untouched and
            // opens the demo pop-up.
            if (IsTrial && IdxDificulSel != (int)eDificul.VeryEasy)
            {
                Sair(TelaPool.DemoPopUp);
                return;
            }
            // A preset uses the same column for every modifier, so VeryHard picks column 4
            // everywhere.
            for (int i = 0; i < OptModif.Length; i++)
            {
                OptModif[i] = IdxDificulSel;
            }
            IdxTabuleiro = (int)DIFICUL_TABULEIRO[IdxDificulSel];
        }

        private void DificulCustom()
        {
            // Custom removes the preset highlight in OnDraw, since RectDificul has no entry for
            // it.
            IdxDificulSel = (int)eDificul.Custom;
        }

        private void AcaoLados(eDirecao direc)
        {
            // With nothing focused, or with focus on an arrow or the modifier area, a side key
            // only moves focus to the rounds row.
            if (IdxOpcao == -1)
            {
                IdxOpcao = (int)eOpcoes.NumRounds;
                return;
            }
            if (IdxOpcao < (int)eOpcoes.INICIO && IdxOpcao != (int)eOpcoes.Dificuldade)
            {
                IdxOpcao = (int)eOpcoes.NumRounds;
                return;
            }

            switch ((eOpcoes)IdxOpcao)
            {
                case eOpcoes.Dificuldade:
                    DificulMove(direc);
                    break;
                case eOpcoes.NumRounds:
                case eOpcoes.MaxTime:
                case eOpcoes.SpeedFall:
                case eOpcoes.Blocks:
                    ModifMove(direc);
                    break;
                case eOpcoes.SizeBoard:
                    TabuleiroMove(direc);
                    break;
                // Play and Back sit side by side, so either side key toggles between them.
                case eOpcoes.Play:
                    IdxOpcao = (int)eOpcoes.Voltar;
                    break;
                case eOpcoes.Voltar:
                    IdxOpcao = (int)eOpcoes.Play;
                    break;
            }
        }

        private void AcaoUp()
        {
            // Key order runs Dificuldade, NumRounds to SizeBoard, Play, Voltar and wraps; from -1
            // or any item before INICIO, up goes to Voltar. Stepping up from NumRounds (5) lands
            // on INICIO (4), which is replaced by Dificuldade.
            if (IdxOpcao < (int)eOpcoes.INICIO)
            {
                IdxOpcao = (int)eOpcoes.Voltar;
                return;
            }
            IdxOpcao--;
            if (IdxOpcao <= (int)eOpcoes.INICIO)
            {
                IdxOpcao = (int)eOpcoes.Dificuldade;
            }
        }

        private void AcaoDown()
        {
            // From -1 or any item before INICIO, down goes to NumRounds; stepping past Voltar (11)
            // reaches TOTAL (12) and wraps to Dificuldade.
            if (IdxOpcao < (int)eOpcoes.INICIO)
            {
                IdxOpcao = (int)eOpcoes.NumRounds;
                return;
            }
            IdxOpcao++;
            if (IdxOpcao >= (int)eOpcoes.TOTAL)
            {
                IdxOpcao = (int)eOpcoes.Dificuldade;
            }
        }

        /// <summary>
        /// The size wraps within 5 to 9: right from 9 reaches TOTAL (10) and becomes 5, and left
        /// from 5 becomes 9. Any change marks the selection as Custom.
        /// </summary>
        private void TabuleiroMove(eDirecao direc)
        {
            if (IsTrial)
            {
                Sair(TelaPool.DemoPopUp);
                return;
            }
            Sound.TocarSomConfirma();
            if (direc == eDirecao.Esquerda)
            {
                IdxTabuleiro--;
                if (IdxTabuleiro < (int)eTabuleiros.Size5x5)
                {
                    IdxTabuleiro = (int)eTabuleiros.Size9x9;
                }
            }
            else
            {
                IdxTabuleiro++;
                if (IdxTabuleiro >= (int)eTabuleiros.TOTAL)
                {
                    IdxTabuleiro = (int)eTabuleiros.Size5x5;
                }
            }
            DificulCustom();
        }

        /// <summary>
        /// The focused row is IdxOpcao - NumRounds, and its value wraps within 0 to 4; for example,
        /// right from 4 gives 0.
        /// </summary>
        private void ModifMove(eDirecao direc)
        {
            if (IsTrial)
            {
                Sair(TelaPool.DemoPopUp);
                return;
            }
            Sound.TocarSomConfirma();
            int idx = IdxOpcao - (int)eOpcoes.NumRounds;
            if (direc == eDirecao.Direita)
                OptModif[idx]++;
            else
                OptModif[idx]--;

            if (OptModif[idx] >= MODIF_VALORES)
                OptModif[idx] = 0;
            else if (OptModif[idx] < 0)
                OptModif[idx] = MODIF_VALORES - 1;
            DificulCustom();
        }

        private void DificulMove(eDirecao direc)
        {
            // Only the hover moves here; the selection changes on confirm. A Custom hover restarts
            // at VeryEasy, left from VeryEasy or from -1 goes to VeryHard, and right past VeryHard
            // wraps to VeryEasy.
            if (IdxDificul == (int)eDificul.Custom)
            {
                IdxDificul = (int)eDificul.VeryEasy;
                return;
            }
            if (direc == eDirecao.Direita)
                IdxDificul++;
            else if (IdxDificul <= (int)eDificul.VeryEasy)
                IdxDificul = (int)eDificul.VeryHard;
            else
                IdxDificul--;

            if (IdxDificul >= (int)eDificul.Custom)
            {
                IdxDificul = (int)eDificul.VeryEasy;
            }
        }
        #endregion
        // ------------------------------------------------------------------------------
        #region Draw

        protected override void OnDraw()
        {
            base.OnDraw();
            // The city background is drawn here only in the Normal state.
            if (Estado == Tela.EstadoTela.Normal)
            {
                TelaPool.FundoCidade.Draw(Tela.EstadoTela.Normal);
            }

            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            // The offset is recomputed every frame so the board follows the animated scale.
            CalcDesloc();
            SprBatch.Draw(TxPlacaPrincipal, Vp.Trans(Placa_Desc_X, Placa_Desc_Y), null, Color.White, 0f, Vector2.Zero, Ratio(), SpriteEffects.None, 0f);

            if (Estado == Tela.EstadoTela.Normal)
            {
                // Marks the applied preset; Custom has no cell to mark.
                if (IdxDificulSel != (int)eDificul.Custom)
                {
                    SprBatch.Draw(TxDificulBranco, Vp.Trans(PosDificul[IdxDificulSel]), RectDificul[IdxDificulSel], Color.White);
                }

                if (IdxOpcao != -1)
                {
                    if (IdxOpcao == (int)eOpcoes.SetaDir)
                        SprBatch.Draw(TxSetaDir, Vp.Trans(PosSetaDir), Color.White);
                    else if (IdxOpcao == (int)eOpcoes.SetaEsq)
                        SprBatch.Draw(TxSetaEsq, Vp.Trans(PosSetaEsq), Color.White);
                    else if (IdxOpcao != (int)eOpcoes.Dificuldade)
                        SprBatch.Draw(TxOpcoes[IdxOpcao], Vp.Trans(PosOpcoes[IdxOpcao]), Color.White);
                    else if (IdxDificul != -1)
                        SprBatch.Draw(TxDificul, Vp.Trans(PosDificul[IdxDificul]), RectDificul[IdxDificul], Color.White);
                }

                // For each modifier row, only the chosen cell is cut from TxModif and drawn at its
                // grid position.
                for (int opcao = 0; opcao < MODIFICADORES; opcao++)
                {
                    SprBatch.Draw(TxModif, Vp.Trans(PosModif(OptModif[opcao], opcao)), RectModif(OptModif[opcao], opcao), Color.White);
                }

                // The board picture is picked by side length.
                SprBatch.Draw(TxTabuleiros[IdxTabuleiro], Vp.Trans(PosTabuleiro), Color.White);
            }
            SprBatch.End();
        }

        /// <summary>
        /// The modifier grid cell in TxModif coordinates, with the column from valor and the row
        /// from opcao; valor must be 0 to 4 and opcao 0 to 3.
        /// </summary>
        private Rectangle RectModif(int valor, int opcao)
        {
            return new Rectangle(ModifPosX[valor], ModifPosY[opcao], ModifTamX[valor], ModifTamY[opcao]);
        }

        private Vector2 PosModif(int valor, int opcao)
        {
            // Screen position of the same cell, using the current board offset.
            return new Vector2(POS_MODIF_INICIO.X + Placa_Desc_X + ModifPosX[valor], POS_MODIF_INICIO.Y + Placa_Desc_Y + ModifPosY[opcao]);
        }
        #endregion
        // ------------------------------------------------------------------------------
    }
}
