/*
 * Runs the play menu screen: a scaled plate sprite anchored to the bottom of a 720-pixel-tall
 * view, with four options chosen by mouse hover or by up/down input. The constructor loads
 * textures and computes the plate offset, then derives option positions and mouse hit rectangles
 * from that offset and hooks the entry and exit events. Each update moves the selection index; on
 * confirm it sets the exit transition (Saida) before calling Sair with the next screen. Each draw
 * recomputes the plate offset from the current background scale, then draws the plate and the
 * highlight sprite of the selected option only.
 */
using System;
using PeldaDor;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor.Mouse;
using GameCore;

namespace CityRain {
    internal class PlayMenu : TelaCityRain , ITelaPlaca {
        /// <summary>
        /// Display PlayMenu Options:
        /// </summary>
        private enum eOpcoes {
            // DO NOT CHANGE THE ELEMENTS ORDER
            Campanha = 0, QuickPlay = 1, BlockMania = 2, Voltar = 3,
            TOTAL = 4
        }
        #region Data
        private const int MOUSE_STATE = 0;
        /// <summary>
        /// Base value from which the background's RatioGeral is subtracted in Ratio while the city
        /// background animates.
        /// </summary>
        private const float RATIO_NORMAL = 1.2f;
        /// <summary>
        /// Row is the option index. Column 0 holds the highlight sprite drawn for the selected
        /// option. Column 1 is loaded only for QuickPlay and BlockMania and is not read by OnDraw.
        /// </summary>
        Texture2D[,] TxOpcoes;
        Vector2[] OpcoesPos;
        private PlacasTrans TelaVoltaMainMenu;
        private PlacasTrans TelaProximoMenu;
        /// <summary>
        /// -1 means nothing is selected; confirm input is ignored in that state and OnDraw draws no
        /// highlight.
        /// </summary>
        private int IdxOpcaoSel;
        MouseControl MousePool;
        private PlacasTrans TelaIniciaJogo;
        #endregion

        #region Properties

        public int Placa_Desc_Y { get; set; }

        public int Placa_Desc_X { get; set; }

        public Texture2D TxPlacaPrincipal { get; set; }
        #endregion

        #region Construtor
        internal PlayMenu(CityRain game)
            : base(game) {
            TelaIniciaJogo = new PlacasTrans(game, PlacasTrans.eOperacao.Saindo);
            TxOpcoes = new Texture2D[4, 2];
            OpcoesPos = new Vector2[4];

            EstadoJogo = GameStates.MenuPlay;
            TelaVoltaMainMenu = new PlacasTrans(game, PlacasTrans.eOperacao.Entrando);
            TelaProximoMenu = new PlacasTrans(game, PlacasTrans.eOperacao.Saindo);

            TxPlacaPrincipal = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"MenuPlay\PlacaPrincipal"));
            TxOpcoes[0, 0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"MenuPlay\S_Campanha"));
            TxOpcoes[1, 0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"MenuPlay\S_QuickPlay"));
            TxOpcoes[2, 0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"MenuPlay\S_BlockMania"));
            TxOpcoes[3, 0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"MenuPlay\S_Voltar"));

            TxOpcoes[0, 1] = null;
            TxOpcoes[1, 1] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"MenuPlay\D_QuickPlay"));
            TxOpcoes[2, 1] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"MenuPlay\D_BlockMania"));
            TxOpcoes[3, 1] = null;

            // Must follow the plate texture load, since CalcDesloc reads its size, and must
            // precede the position and mouse setup, which both build on Placa_Desc_X/Y. Those
            // positions are computed once here, while OnDraw recomputes only the plate offset.
            CalcDesloc();

            Vector2 Offset;
            Offset = PosSprites.GetVector(ePosSprites.PlayMenu_Campanha);
            OpcoesPos[0] = new Vector2(Placa_Desc_X + Offset.X, Placa_Desc_Y + Offset.Y);
            Offset = PosSprites.GetVector(ePosSprites.PlayMenu_QuickPlay);
            OpcoesPos[1] = new Vector2(Placa_Desc_X + Offset.X, Placa_Desc_Y + Offset.Y);
            Offset = PosSprites.GetVector(ePosSprites.PlayMenu_BlockMania);
            OpcoesPos[2] = new Vector2(Placa_Desc_X + Offset.X, Placa_Desc_Y + Offset.Y);
            Offset = PosSprites.GetVector(ePosSprites.PlayMenu_Voltar);
            OpcoesPos[3] = new Vector2(Placa_Desc_X + Offset.X, Placa_Desc_Y + Offset.Y);

            ConfigurarMouse();
            IdxOpcaoSel = -1;

            OnIniciarEntrada += PlayMenu_OnIniciarEntrada;
            OnFimSaida += PlayMenu_OnFimSaida;
        }

        private void ConfigurarMouse() {
            MousePool = new MouseControl();

            MousePool.CriaState(MOUSE_STATE);
            // Three 420x73 rows spaced 80 pixels apart from the plate origin serve the first three
            // options, plus a smaller back button lower down; the last argument is the id returned
            // as the selected index.
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X, Placa_Desc_Y, 420, 73), 0);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X, Placa_Desc_Y + 80, 420, 73), 1);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X, Placa_Desc_Y + 160, 420, 73), 2);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 86, Placa_Desc_Y + 351, 221, 56), 3);
        }
        #endregion

        void PlayMenu_OnFimSaida() {
            switch ((eOpcoes)IdxOpcaoSel) {
                case eOpcoes.Campanha:
                    break;
                case eOpcoes.QuickPlay:
                    break;
                case eOpcoes.BlockMania:
                    break;
                case eOpcoes.Voltar:
                    break;
            }
        }

        /// <summary>
        /// Every entry builds a fresh Level10 scenario and a new game. The selection is preset to
        /// Campanha unless the previous screen was the demo pop-up, in which case the earlier index
        /// is kept.
        /// </summary>
        private void PlayMenu_OnIniciarEntrada() {
            Mundo.CenarioAtual = new Level10();
            NovoGame();

            if (!(Origem is DemoPopUp)) {
                IdxOpcaoSel = (int)eOpcoes.Campanha;
            }
            Saida = null;
        }

        /// <summary>
        /// Scale factor for the plate: 1.0 while the city background is still, otherwise derived
        /// through RegraDe3 from how far the background's RatioGeral is from 1.2.
        /// </summary>
        public float Ratio() {
            if (TelaPool.FundoCidade.Animar) {
                return 1.0f + CityRain.RegraDe3(0.2f, -0.4f, RATIO_NORMAL - TelaPool.FundoCidade.RatioGeral);
            } else {
                return 1.0f;
            }
        }

        public void CalcDesloc() {
            Placa_Desc_X = CityRain.CentralizaSpriteEmX(TxPlacaPrincipal.Width * Ratio());
            // Aligns the scaled plate's bottom edge with y = 720; for example a 400-pixel-tall
            // plate at ratio 1.0 gives Placa_Desc_Y = 320.
            Placa_Desc_Y = (int)(720f - TxPlacaPrincipal.Height * Ratio());
        }

        /// <summary>
        /// Starts a quick-play game with fixed settings and skips the configuration screen: 50
        /// rounds, a 5-minute limit, fall speed 0.4, block frequency 25 and a 9x9 limit. It then
        /// leaves through the start-game transition to the tips screen; the multiplier is set after
        /// NovoGame rather than before.
        /// </summary>
        internal void IniciarQuickPlayDireto() {
            Mundo.CenarioAtual = new cenPadrao();
            Mundo.CenarioAtual.NumRounds = 50;
            Mundo.Customizar.TempoLimiteQuick = new TimeSpan(0, 5, 0);
            Mundo.VelCaida = 0.4;
            Mundo.Customizar.FrequenciaBlocos = 25;
            Mundo.LimiteX = Mundo.LimiteY = 9;
            NovoGame();
            Mundo.Multiplicador = 0.7f;
            this.Saida = TelaIniciaJogo;
            this.Sair(TelaPool.DicasJogo);
        }

        #region Update
        protected override void OnUpdate(GameTime gameTime) {
            if (InputPool.MoveuMouse()) {
                // Only a real mouse move overwrites the selection, so a keyboard or pad choice
                // persists while the mouse is idle.
                IdxOpcaoSel = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);
            }
            if (InputPool.AcaoUp()) {
                // Wraps around: from 0, up gives 3, and from -1 (nothing selected) up gives -2,
                // which also wraps to 3; down from 3 or from -1 gives 0.
                IdxOpcaoSel--;
                if (IdxOpcaoSel < 0) IdxOpcaoSel = (int)eOpcoes.TOTAL - 1;
            } else if (InputPool.AcaoDown()) {
                IdxOpcaoSel++;
                if (IdxOpcaoSel >= (int)eOpcoes.TOTAL) IdxOpcaoSel = 0;
            } else if (InputPool.AcaoConfirma() && IdxOpcaoSel != -1) {


                eOpcoes ptrIdx = (eOpcoes)IdxOpcaoSel;
                #region SomLigaBotao
                // Voltar is left out because VoltarTelaAnt plays its own back sound.
                if (ptrIdx != eOpcoes.Voltar) {
                    Sound.TocarSomConfirma();
                }
                #endregion
                switch (ptrIdx) {
                    case eOpcoes.Campanha:
                        Saida = TelaProximoMenu;
                        Sair(TelaPool.CampaignMenu);
                        break;
                    case eOpcoes.QuickPlay:
                        Saida = TelaProximoMenu;
                        Sair(TelaPool.QuickPlayConf);
                        break;
                    case eOpcoes.BlockMania:
                        // Trial builds go to the demo pop-up with no exit transition. The full
                        // build sets up a 9x9 BlockMania game at fall speed 0.2 before showing its
                        // how-to-play screen.
                        if (!IsTrial) {
                            Saida = null;
                            Mundo.CenarioAtual = new BlockMania();
                            Mundo.LimiteX = Mundo.LimiteY = 9;
                            Mundo.VelCaida = 0.2;
                            NovoGame();
                            Sair(TelaPool.Blockmania_HowToPlay);
                            break;
                        } else {
                            Saida = null;
                            Sair(TelaPool.DemoPopUp);
                            break;
                        }
                    case eOpcoes.Voltar:
                        VoltarTelaAnt();
                        break;
                }

            } else if (InputPool.AcaoCancelar()) {
                VoltarTelaAnt();
            }

            base.OnUpdate(gameTime);
        }

        private void VoltarTelaAnt() {
            // Shared by the Voltar option and the cancel input, so both leave to the main menu
            // through the same entering transition.
            IdxOpcaoSel = (int)eOpcoes.Voltar;
            Sound.TocarSomVoltar();
            Saida = TelaVoltaMainMenu;
            Sair(TelaPool.MainMenu);
        }

        protected override void OnDraw() {
            base.OnDraw();

            #region Draw Core

            if (Estado == EstadoTela.Normal) {
                TelaPool.FundoCidade.Draw(EstadoTela.Normal);
            }
            #endregion
            // Recomputed every frame so the plate follows the background's changing scale; option
            // positions and mouse rectangles keep their constructor offsets.
            CalcDesloc();

            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            SprBatch.Draw(TxPlacaPrincipal,
                Vp.Trans(Placa_Desc_X, Placa_Desc_Y), null,
                Color.White, 0, Vector2.Zero, Ratio(), SpriteEffects.None, 0);

            if (Estado == EstadoTela.Normal) {
                // Draws the highlight only for the selected option; index -1 matches no iteration.
                for (int idx = 0; idx < (int)eOpcoes.TOTAL; idx++) {
                    if (idx == IdxOpcaoSel)
                        SprBatch.Draw(TxOpcoes[idx, 0], Vp.Trans(OpcoesPos[idx]),
                            Color.White);
                }
            }
            SprBatch.End();
        }
        #endregion
    }
}
