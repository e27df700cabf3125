/*
 * Main menu screen that draws a sign texture centred horizontally with its bottom at 720 in a
 * 1024-wide area, and highlights one of five options by overlaying that option's sprite. The
 * constructor loads the sprites and computes option positions and mouse hit rectangles as offsets
 * from the sign's top-left corner. When the screen is entered, the entry event picks the entry
 * transition, the music and the starting highlight from the screen it came from. OnUpdate moves
 * the highlight by mouse hover or direction actions and leaves for the chosen screen on confirm.
 * OnDraw recomputes the sign offset every frame from Ratio, so the sign scales while the city
 * background animates.
 */
using GameCore;
using PeldaDor.Mouse;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace CityRain
{
    class MainMenu : TelaCityRain, ITelaPlaca
    {
        /// <summary>
        /// Values double as indexes into TxOpcoes and PosOpcoes and as the ids attached to the
        /// mouse rectangles. Left/right cycling follows this order, from Options (0) to Play (4),
        /// and TOTAL equals the option count.
        /// </summary>
        private enum eOpcoes
        {
            Options = 0,
            Statistics,
            Credits,
            Quit,
            Play,
            TOTAL
        }

        /// <summary>
        /// Id of the single mouse state that ConfiguraMouse creates and that UpdateMouse reads.
        /// </summary>
        const int MOUSE_STATE = 0;

        #region TELAS
        TransicaoSimples TelaTransicaoSimples;
        TransicaoFade TelaEntradaFade;
        /// <summary>
        /// Fade used only when Quit is confirmed in trial mode, to move to DemoFimXbox.
        /// </summary>
        internal TransicaoFade TelaFadeDemoFim { get; set; }
        PlacasTrans TelaPlacaTrans;
        #endregion

        #region VARS
        Texture2D[] TxOpcoes;
        Vector2[] PosOpcoes;
        MouseControl MousePool;
        SpriteFont FtNomeJogador;

        /// <summary>
        /// Index of the highlighted option. The confirm and draw code treat -1 as no highlight.
        /// </summary>
        int IdxOpcao;
        const float RATIO_NORMAL = 1.0f;
        #endregion

        #region ITELAPLACA
        public Texture2D TxPlacaPrincipal { get; set; }
        public int Placa_Desc_X { get; set; }
        public int Placa_Desc_Y { get; set; }
        #endregion

        #region FUNÇÕES GERAIS

        internal MainMenu(CityRain game)
            : base(game)
        {
            TelaTransicaoSimples = new TransicaoSimples(game, 
                    TransicaoSimples.eDirecao.DireitaParaEsquerda, 
                    this, TelaPool.Loading);
            TelaEntradaFade = new TransicaoFade(game);
            this.EstadoJogo = GameStates.Menu;
            // Stores the sign exit transition both as the current exit and in TelaPlacaTrans, so
            // it can be restored after trial paths replace or clear Saida.
            this.Saida = TelaPlacaTrans = new PlacasTrans(game, PlacasTrans.eOperacao.Saindo);

            TxPlacaPrincipal = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Menu\\PlacaPrincipalXbox"));
            // Initial offsets centre the sign in a 1024-wide area and put its bottom at 720. For
            // example, a 600x400 sign gives (212, 320). CalcDesloc later recomputes them with the
            // scale.
            Placa_Desc_X = (1024 - TxPlacaPrincipal.Width) / 2;
            Placa_Desc_Y = 720 - TxPlacaPrincipal.Height;
            // Must run after the offsets above are set, because every hit rectangle is shifted by
            // them. The rectangles keep the offsets as they are at this point.
            ConfiguraMouse();

            TelaFadeDemoFim = new TransicaoFade(game);

            FtNomeJogador = Content.Load<SpriteFont>("Contents\\Fonts\\NomeJogadorXBOX");

            // One slot per option, filled below in eOpcoes index order.
            TxOpcoes = new Texture2D[5];
            PosOpcoes = new Vector2[5];

            TxOpcoes[(int)eOpcoes.Play] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Menu\\S_Play"));
            TxOpcoes[(int)eOpcoes.Options] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Menu\\S_Options"));
            TxOpcoes[(int)eOpcoes.Credits] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Menu\\S_Credits"));
            TxOpcoes[(int)eOpcoes.Statistics] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Menu\\S_Ranking"));
            TxOpcoes[(int)eOpcoes.Quit] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Menu\\S_Quit"));
            Vector2 vPlay = PosSprites.GetVector(ePosSprites.MainMenu_Play) ;
            // Each option sprite position is its PosSprites offset added to the sign corner as
            // computed at construction.
            PosOpcoes[(int)eOpcoes.Play] = new Vector2(Placa_Desc_X+vPlay.X, Placa_Desc_Y+vPlay.Y);
            Vector2 vOptions = PosSprites.GetVector(ePosSprites.MainMenu_Options);
            PosOpcoes[(int)eOpcoes.Options] = new Vector2(Placa_Desc_X + vOptions.X, Placa_Desc_Y + vOptions.Y);
            Vector2 vStats = PosSprites.GetVector(ePosSprites.MainMenu_Statistics);
            PosOpcoes[(int)eOpcoes.Statistics] = new Vector2(Placa_Desc_X + vStats.X, Placa_Desc_Y + vStats.Y);
            Vector2 vCredits = PosSprites.GetVector(ePosSprites.MainMenu_Credits);
            PosOpcoes[(int)eOpcoes.Credits] = new Vector2(Placa_Desc_X + vCredits.X, Placa_Desc_Y + vCredits.Y);
            Vector2 vQuit = PosSprites.GetVector(ePosSprites.MainMenu_Quit);
            PosOpcoes[(int)eOpcoes.Quit] = new Vector2(Placa_Desc_X + vQuit.X, Placa_Desc_Y + vQuit.Y);

            // Entry handlers set the transitions and highlight each time the menu is entered, not
            // only once here.
            this.OnIniciarEntrada += new OnEvento(MainMenu_OnIniciarEntrada);
            this.OnFimEntrada += new OnEvento(MainMenu_OnFimEntrada);
        }

        void ConfiguraMouse()
        {
            MousePool = new MouseControl();

            MousePool.CriaState(MOUSE_STATE);
            Rectangle rOptions = PosSprites.GetRectangle(ePosSprites.MainMenu_MouseOptions_Pos, ePosSprites.MainMenu_MouseOptions_Tam);
            rOptions.X = rOptions.X + Placa_Desc_X;
            rOptions.Y = rOptions.Y + Placa_Desc_Y;
            MousePool.AddRect(MOUSE_STATE, rOptions, (int)eOpcoes.Options);
            Rectangle rStats = PosSprites.GetRectangle(ePosSprites.MainMenu_MouseStatistics_Pos, ePosSprites.MainMenu_MouseStatistics_Tam);
            rStats.X = rStats.X + Placa_Desc_X;
            rStats.Y = rStats.Y + Placa_Desc_Y;
            MousePool.AddRect(MOUSE_STATE, rStats, (int)eOpcoes.Statistics);
            Rectangle rCredits = PosSprites.GetRectangle(ePosSprites.MainMenu_MouseCredits_Pos, ePosSprites.MainMenu_MouseCredits_Tam);
            rCredits.X = rCredits.X + Placa_Desc_X;
            rCredits.Y = rCredits.Y + Placa_Desc_Y;
            MousePool.AddRect(MOUSE_STATE, rCredits, (int)eOpcoes.Credits);
            Rectangle rQuit = PosSprites.GetRectangle(ePosSprites.MainMenu_MouseQuit_Pos, ePosSprites.MainMenu_MouseQuit_Tam);
            rQuit.X = rQuit.X + Placa_Desc_X;
            rQuit.Y = rQuit.Y + Placa_Desc_Y;
            MousePool.AddRect(MOUSE_STATE, rQuit, (int)eOpcoes.Quit);
            // Play's hit area is given directly as a 156x77 rectangle at (138, 393) from the sign
            // corner, instead of coming from PosSprites.
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 138, Placa_Desc_Y + 393, 156, 77), (int)eOpcoes.Play);

        }

        void MainMenu_OnIniciarEntrada()
        {
            // Entrada and Saida are reset first, because confirm paths in OnUpdate can leave Saida
            // null or set to the demo fade.
            Entrada = null;
            this.Saida = null;
            this.Saida = TelaPlacaTrans;

            if (Origem == TelaPool.Loading)
            {
                // Coming from Loading, the menu slides in from right to left.
                Entrada = TelaTransicaoSimples;
                SomPool.TocarMusicaMenu();
            }
            else if (Origem == TelaPool.QuickPlayReport ||
                    Origem == TelaPool.GameOver ||
                    Origem == TelaPool.GameWin)
            {
                SomPool.TocarMusicaMenu();

                //Desabilita o que restou da animação.
                TelaPool.FundoCidade.Reiniciar();
                // After a game ends, the menu fades in from that screen's own EstadoJogo to Menu.
                Entrada = TelaEntradaFade;
                TelaEntradaFade.SalvaEstadoParaTx(GameStates.Menu, ((TelaCityRain)Origem).EstadoJogo);
            }
            else if (Origem == null)
            {
                SomPool.TocarMusicaMenu();
                TelaPool.FundoCidade.Reiniciar();
                // With no origin, the fade starts from MenuInGame instead.
                Entrada = TelaEntradaFade;
                TelaEntradaFade.SalvaEstadoParaTx(GameStates.Menu, GameStates.MenuInGame);
                
            }
            else
            {
                Entrada = null;
            }

            //Na entrada da xBox popup começa com a opção Quit marcada.
            if (Origem is DemoFimXbox)
            {
                IdxOpcao = (int)eOpcoes.Quit;
            }
            //Ao vir da opção DemoPopUp a opção anterior continua marcada.
            else if (!(Origem is DemoPopUp))
            {
                // Any origin other than DemoFimXbox or DemoPopUp resets the highlight to Play.
                IdxOpcao = (int)eOpcoes.Play;
            }

            if(Memoria.ProfileAtual != null)
            {
                // Configuration is loaded only when a profile is present.
                this.CarregarConf();
            }
        }

        void MainMenu_OnFimEntrada()
        {
            // Once entry ends, Entrada is cleared. OnDraw then draws the city background only
            // while the screen state is Normal.
            Entrada = null;
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            #region INPUT/FRAMES
            // Mouse input counts only when the mouse moved, so a still cursor never overrides a
            // keyboard choice. The menu sound plays only when the hovered id differs from the
            // current highlight.
            if (InputPool.MoveuMouse())
            {
                int resMouse;
                resMouse = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);
                if (IdxOpcao != resMouse)
                {
                    Sound.TocarSomMenu();
                }
                IdxOpcao = resMouse;
            }

            // Up always jumps to Options and Down always to Play, whatever is highlighted. The
            // else-if chain handles at most one action per frame.
            if (InputPool.AcaoUp())
            {
                Sound.TocarSomMenu();
                IdxOpcao = (int)eOpcoes.Options;
            }
            else if (InputPool.AcaoDown())
            {
                Sound.TocarSomMenu();
                IdxOpcao = (int)eOpcoes.Play;
            }
            else if (InputPool.AcaoRight())
            {
                Sound.TocarSomMenu();
                // Right wraps around: from Play (4) the index becomes 5, which equals TOTAL, so it
                // goes to Options (0). From -1 it goes to Options.
                IdxOpcao++;
                if (IdxOpcao >= (int)eOpcoes.TOTAL)
                {
                    IdxOpcao = (int)eOpcoes.Options;
                }
            }
            else if (InputPool.AcaoLeft())
            {
                Sound.TocarSomMenu();
                // Left from Options gives -1, which wraps to Play. From -1 it gives -2, which also
                // lands on Play.
                IdxOpcao--;
                if (IdxOpcao < (int)eOpcoes.Options)
                {
                    IdxOpcao = (int)eOpcoes.Play;
                }
            }
            else if (InputPool.AcaoConfirma() && IdxOpcao != -1)
            {
                Sound.TocarSomConfirma();
                if (Saida == null)
                {
                    // Restores the sign exit if an earlier trial path cleared it.
                    Saida = TelaPlacaTrans;
                }
                eOpcoes opcSelecionada = (eOpcoes)IdxOpcao;
                switch (opcSelecionada)
                {
                    // TOTAL is not a real option, so nothing happens.
                    case eOpcoes.TOTAL:
                        break;
                    case eOpcoes.Options:
                        Sair(TelaPool.OptionsMenu);
                        break;
                    case eOpcoes.Statistics:
                        // In trial mode, Statistics opens DemoPopUp with no exit transition. On
                        // return, the entry handler keeps the current highlight.
                        if (CityRain.IsTrial)
                        {
                            this.Saida = null;
                            Sair(TelaPool.DemoPopUp);
                        }
                        else
                        {
                            Sair(TelaPool.Statistics);
                        }
                        break;
                    case eOpcoes.Credits:
                        Sair(TelaPool.Creditos);
                        break;
                    case eOpcoes.Quit:
                        // In trial mode, Quit saves the menu state into the demo fade and leaves
                        // through it to DemoFimXbox. The full game calls CloseGame instead.
                        if(IsTrial)
                        {
                            TelaFadeDemoFim.SalvaEstadoParaTx(GameStates.DemoFimXbox, this.EstadoJogo);
                            this.Saida = TelaFadeDemoFim;
                            Sair(TelaPool.DemoFimXbox);
                        }
                        else
                        {
                            CloseGame();
                        }
                        break;
                    case eOpcoes.Play:
                        Sair(TelaPool.PlayMenu);
                        break;
                    default:
                        break;
                } 
            }
            #endregion
        }

        /// <summary>
        /// Returns 1 when the city background is not animating. Otherwise it returns 1 plus a value
        /// that RegraDe3 derives from how far RatioGeral exceeds 1.
        /// </summary>
        public float Ratio()
        {
            if (TelaPool.FundoCidade.Animar)
            {
                return RATIO_NORMAL + CityRain.RegraDe3(RATIO_NORMAL, 4f, TelaPool.FundoCidade.RatioGeral - RATIO_NORMAL);
            }
            else return RATIO_NORMAL;
        }
        #endregion
        protected override void OnDraw()
        {
            base.OnDraw();

            // Recomputed before drawing so that the sign and the profile name use this frame's
            // scale.
            CalcDesloc();

            #region FUNDO/FILMES
            // The background is drawn in the Normal state or while the entry fade is the active
            // entry transition.
            if (Estado == EstadoTela.Normal || Entrada == TelaEntradaFade)
            {
                TelaPool.FundoCidade.Draw(EstadoTela.Normal);
            }
            #endregion

            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            {
                // Only the sign and the name position are scaled by Ratio. Option overlays are
                // drawn unscaled at their construction positions, and only in the Normal state.
                SprBatch.Draw(TxPlacaPrincipal,
                Vp.Trans(Placa_Desc_X, Placa_Desc_Y), null, Color.White, 0, Vector2.Zero, Ratio(), SpriteEffects.None, 0);

                #region NOME DO PROFILE
                if (Memoria.ProfileAtual != null)
                {
                    // The name's X is the sign corner plus (sign width minus name width) / 2,
                    // using integer division, times Ratio. For example, widths 600 and 100 give
                    // +250 at a ratio of 1. Y is 285 times Ratio below the corner.
                    SprBatch.DrawString(FtNomeJogador,
                    Memoria.ProfileAtual.Nome,
                    Vp.Trans(Placa_Desc_X + (int)((TxPlacaPrincipal.Width-(int)FtNomeJogador.MeasureString(Memoria.ProfileAtual.Nome).X)/2 * Ratio()), (int)(Placa_Desc_Y + 285 * Ratio())),
                    Color.White);
                }
                #endregion
                if (Estado == EstadoTela.Normal)
                {
                    #region OPÇÃO
                    // Guard needed because -1 would index outside TxOpcoes.
                    if (IdxOpcao != -1)
                        SprBatch.Draw(TxOpcoes[IdxOpcao], Vp.Trans(PosOpcoes[IdxOpcao]), Color.White);
                    #endregion
                }
            }
            SprBatch.End();
        }

        public void CalcDesloc()
        {
            // Keeps the scaled sign centred with its bottom at 720. For example, a 600x400 sign at
            // ratio 1.2 gives (152, 240).
            Placa_Desc_X = (int)((1024 - TxPlacaPrincipal.Width * Ratio()) / 2);
            Placa_Desc_Y = (int)(720 - TxPlacaPrincipal.Height * Ratio());
        }
    }
}
