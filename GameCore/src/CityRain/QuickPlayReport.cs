/*
 * Runs the report screen shown after a quick-play game. It draws a sheet with the session
 * statistics, a grid of building counts, a chart with seven selectable categories and an online
 * ranking panel. The constructor loads textures, fonts and sprite positions, and then builds the
 * mouse hit areas from them. Each time the screen starts entering, the ranking variables are
 * reset, the chart points are computed and the ranking check starts on a separate thread. OnUpdate
 * changes the chart category by hover or by the up and down keys, and leaves for the main menu on
 * cancel or on a confirm over the close button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PeldaDor.Mouse;
using GameCore;
using System.Threading;
using CityRain.Telas.Objetos;
using Gr = CityRain.Telas.Objetos.Grafico;
using Gr_sel = CityRain.Telas.Objetos.Grafico.eGrafSel;

namespace CityRain
{
    class QuickPlayReport : TelaCityRain
    {
        #region Constantes

        /// <summary>
        /// Posição do gráfico no report do quick play
        /// </summary>
        private static readonly Vector2 POS_GRAFICOS = new Vector2(133f, 64f);

        private static readonly Vector2 POS_PERFIL = new Vector2(717f, 520f);

        /// <summary>
        /// Rect onde deve ser pressionado o botão de fechar janela do report
        /// </summary>
        private static readonly Rectangle RECT_MOUSE_FECHA = new Rectangle(718, 6, 44, 44);

        /// <summary>
        /// Posição do box de gráficos
        /// </summary>
        private static readonly Vector2 POS_GRAFICOBOX = new Vector2(32f, 64f);

        /// <summary>
        /// Posição do icone com o nível marcado 
        /// </summary>
        private static readonly Vector2 POS_MARCADORES = new Vector2(33f, 77f);

        /// <summary>
        /// Left end of the building-count grid's baseline, relative to the sheet; each building
        /// image sits above this line.
        /// </summary>
        private static readonly Vector2 POS_QTD_CONSTR = new Vector2(33f, 450f);

        private static readonly Vector2 POS_RANK_ONLINE = new Vector2(753f, 493f);

        /// <summary>
        /// Id of the single mouse state that holds every hit rectangle on this screen.
        /// </summary>
        private const int MOUSE_STATE = 0;

        /// <summary>
        /// Id used for the close button. It does not clash with the marker ids 0 to 6 or with -1,
        /// which OnUpdate treats as no hit.
        /// </summary>
        private const int MOUSE_FECHA = -2;

        private const int LARGURA_GRAFICO = 602;
        private const int ALTURA_GRAFICO = 207;

        private const int ESPACAMENTO_QTD_X = 85;
        private const int ESPACAMENTO_QTD_Y = 50;

        private const int MARGEM_QTD_TEXTO_Y = 10;
        private const int MARGEM_QTD_TEXTO_X = -10;

        /// <summary>
        /// A row wraps only when the counter goes past this value, so each row holds seven
        /// buildings. The thirteen listed types therefore fill one row of seven and one row of six.
        /// </summary>
        private const int CONSTR_POR_LINHA = 6;

        private const float RATIO_CONSTR = 0.6f;

        /// <summary>
        /// Vertical gap in pixels between stacked category markers, shared by the hit rectangles
        /// and the drawn marker.
        /// </summary>
        private const int MARGEM_MARC = 2;

        #endregion



        #region Atributos

        /// <summary>
        /// One marker texture per chart category, indexed by the integer value of its eGrafSel
        /// member; the seven slots match the 0 to 6 wrap in OnUpdate.
        /// </summary>
        private Texture2D[] TxMarcadores = new Texture2D[7];

        /// <summary>
        /// Statistic text positions read from PosSprites. They are drawn after the viewport has
        /// moved to the sheet, so they are relative to the sheet.
        /// </summary>
        private Vector2 PosConstrDestr, PosPerfectBlocks, PosEspeciaisCompr, PosLevelMax, PosScore, PosMoney;

        private Texture2D TxFolha;

        private Texture2D TxGraficoBox;

        private SpriteFont FtInfo;

        private SpriteFont FtQtdConstr;

        private Vector2 PosFolha;

        private List<Type> LstTiposConstr;

        private Grafico ObjGraficos;

        private MouseControl MousePool;

        private RankingEndGame ObjRanking;

        /// <summary>
        /// A new thread is created on every entry, because a Thread that has been started cannot be
        /// started again.
        /// </summary>
        private Thread ThreadRanking;

        #endregion



        internal QuickPlayReport(CityRain game)
          : base(game)
        {
            ObjRanking = new RankingEndGame(game);
            EstadoJogo = GameStates.QuickPlayReport;
            TxFolha = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"QuickPlay\Report\Folha"));
            FtInfo = Content.Load<SpriteFont>(@"Contents\Fonts\QuickPlayReportInfo");
            FtQtdConstr = Content.Load<SpriteFont>(@"Contents\Fonts\QuickPlayReportQtdConstr");
            // Centres the sheet on screen, then shifts it 30 pixels right and MARGEM_QTD_TEXTO_Y
            // pixels down. The hit rectangles and all sheet-relative drawing are built on this
            // value.
            PosFolha = new Vector2(CityRain.CentralizaSpriteEmX(TxFolha.Width) + 30, CityRain.CentralizaSpriteEmY(TxFolha.Height) + MARGEM_QTD_TEXTO_Y);

            Vector2 vPos = PosSprites.GetVector(ePosSprites.QuickPlayReportMenu_ConstrDestr);
            PosConstrDestr = new Vector2(vPos.X, vPos.Y);

            vPos = PosSprites.GetVector(ePosSprites.QuickPlayReportMenu_PerfectBlocks);
            PosPerfectBlocks = new Vector2(vPos.X, vPos.Y);

            vPos = PosSprites.GetVector(ePosSprites.QuickPlayReportMenu_EspeciaisCompr);
            PosEspeciaisCompr = new Vector2(vPos.X, vPos.Y);

            vPos = PosSprites.GetVector(ePosSprites.QuickPlayReportMenu_LevelMax);
            PosLevelMax = new Vector2(vPos.X, vPos.Y);

            vPos = PosSprites.GetVector(ePosSprites.QuickPlayReportMenu_Score);
            PosScore = new Vector2(vPos.X, vPos.Y);

            vPos = PosSprites.GetVector(ePosSprites.QuickPlayReportMenu_Money);
            PosMoney = new Vector2(vPos.X, vPos.Y);

            TxGraficoBox = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Grafico\graphic"));
            TxMarcadores[(int)Gr.eGrafSel.Education] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Grafico\t_education"));
            TxMarcadores[(int)Gr.eGrafSel.Environment] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Grafico\t_sustainability"));
            TxMarcadores[(int)Gr.eGrafSel.Health] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Grafico\t_health"));
            TxMarcadores[(int)Gr.eGrafSel.Jobs] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Grafico\t_job"));
            TxMarcadores[(int)Gr.eGrafSel.Leisure] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Grafico\t_leisure"));
            TxMarcadores[(int)Gr.eGrafSel.Security] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Grafico\t_security"));
            TxMarcadores[(int)Gr.eGrafSel.Popularidade] = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"Grafico\t_popularity"));

            LstTiposConstr = new List<Type>();
            LstTiposConstr.Add(typeof(Residencia));
            LstTiposConstr.Add(typeof(Comercio));
            LstTiposConstr.Add(typeof(Industria));
            LstTiposConstr.Add(typeof(Aterro));
            LstTiposConstr.Add(typeof(Hospital));
            LstTiposConstr.Add(typeof(Policia));
            LstTiposConstr.Add(typeof(Escola));
            LstTiposConstr.Add(typeof(Praca));
            LstTiposConstr.Add(typeof(Solar));
            LstTiposConstr.Add(typeof(Eolica));
            LstTiposConstr.Add(typeof(Termica));
            LstTiposConstr.Add(typeof(Hidro));
            LstTiposConstr.Add(typeof(Lixo));

            ObjGraficos = new Grafico(game);
            ObjGraficos.Largura = LARGURA_GRAFICO;
            ObjGraficos.Altura = ALTURA_GRAFICO;
            // Must run after PosFolha and every marker texture are set, because the hit rectangles
            // are offset by the sheet position and sized from the marker heights.
            ConfMouse();

            OnIniciarEntrada += QuickPlayReport_OnIniciarEntrada;
            OnFimSaida += QuickPlayReport_OnFimSaida;

            // Set to -1 here and again in SairTela, so each visit starts from the same ranking
            // result value.
            ObjRanking.ResRankOnline = -1;
        }



        /// <summary>
        /// Registers hit rectangles in screen space: one per marker, with ids 0 to 6 in array
        /// order, then the close button with MOUSE_FECHA.
        /// </summary>
        private void ConfMouse()
        {
            MousePool = new MouseControl();
            MousePool.CriaState(MOUSE_STATE);

            int i = 0;
            Vector2 vAux = POS_MARCADORES + PosFolha;
            foreach (Texture2D t in TxMarcadores)
            {
                // Each rectangle is 87 pixels wide and as tall as its marker, stacked downward
                // with MARGEM_MARC between them. For example, with markers 20 pixels tall, marker
                // 2 starts 44 pixels below the first.
                MousePool.AddRect(MOUSE_STATE, new Rectangle((int)vAux.X, (int)vAux.Y, 87, t.Height), i);
                vAux.Y += (t.Height + MARGEM_MARC);
                i++;
            }

            // The close rectangle is given relative to the sheet, so it is moved by the sheet
            // position to match the screen mouse coordinates it is tested against.
            Rectangle rPosFec = RECT_MOUSE_FECHA;
            rPosFec.X += (int)PosFolha.X;
            rPosFec.Y += (int)PosFolha.Y;
            MousePool.AddRect(MOUSE_STATE, rPosFec, MOUSE_FECHA);
        }


        #region Eventos
        /// <summary>
        /// The ranking check returns at once, so nothing is left running when the screen finishes leaving.
        /// </summary>
        void QuickPlayReport_OnFimSaida()
        {
        }

        void QuickPlayReport_OnIniciarEntrada()
        {
            ThreadRanking = new Thread(ObjRanking.VerificaRankOnline_QuickPlay);

            // The variables are reset before Start, so the worker begins from freshly initialised
            // ranking state. The chart points are computed here, on the calling thread.
            ObjRanking.InicializaVariaveis();
            ObjGraficos.CalculaPontos();
            ThreadRanking.Start();
        }
        #endregion


        /// <summary>
        /// Draws in three passes, pushing and popping the viewport state: the sheet contents with
        /// the origin at the sheet, the ranking panel at a fixed position, then the chart inside
        /// the sheet.
        /// </summary>
        protected override void OnDraw()
        {
            base.OnDraw();


            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            // The sheet itself is drawn before the origin moves, so it uses its own screen
            // position.
            SprBatch.Draw(TxFolha, Vp.Trans(PosFolha), Color.White);
            // From here on, positions are relative to the sheet. This saved state is restored by
            // the last RecuperarEstado in the method.
            Vp.SalvarEstado();
            Vp.X += (int)PosFolha.X;
            Vp.Y += (int)PosFolha.Y;
            SprBatch.Draw(TxGraficoBox, Vp.Trans(POS_GRAFICOBOX), Color.White);
            DesenhaMarcadores();
            SprBatch.DrawString(FtInfo, Mundo.EstatisticaQuickPlay.ConstrucoesDestruidas.ToString(), Vp.Trans(PosConstrDestr), Color.Black);
            SprBatch.DrawString(FtInfo, Mundo.EstatisticaQuickPlay.PerfectBlock ? Mundo.Textos.GetString(eStrings.Yes) : Mundo.Textos.GetString(eStrings.No), Vp.Trans(PosPerfectBlocks), Color.Black);
            SprBatch.DrawString(FtInfo, Mundo.EstatisticaQuickPlay.EspeciaisCompradas.ToString(), Vp.Trans(PosEspeciaisCompr), Color.Black);
            SprBatch.DrawString(FtInfo, Mundo.EstatisticaQuickPlay.LevelMax.ToString(), Vp.Trans(PosLevelMax), Color.Black);
            SprBatch.DrawString(FtInfo, Mundo.score.ToString(), Vp.Trans(PosScore), Color.Black);
            SprBatch.DrawString(FtInfo, Mundo.Caixa.ToString(), Vp.Trans(PosMoney), Color.Black);
            DesenhaQtdConstr();
            SprBatch.End();

            //Ranking online
            Vp.SalvarEstado();
            // X and Y are assigned rather than added, so the ranking panel ignores the sheet
            // offset. RecuperarEstado then moves the origin back to the sheet.
            Vp.X = (int)POS_RANK_ONLINE.X;
            Vp.Y = (int)POS_RANK_ONLINE.Y;
            ObjRanking.Draw();
            Vp.RecuperarEstado();

            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            Vp.SalvarEstado();
            Vp.X += (int)POS_GRAFICOS.X;
            Vp.Y += (int)POS_GRAFICOS.Y;

            // The chart is drawn only while the screen is in its Normal state, and skipped in any
            // other state.
            if (Estado == EstadoTela.Normal)
            {
                ObjGraficos.Draw(PeldaDor.Tela.EstadoTela.Normal);
            }

            // This restore removes the chart offset; the next one returns to the state saved
            // before the sheet offset.
            Vp.RecuperarEstado();

            
            Vp.RecuperarEstado();
            SprBatch.End();
        }



        /// <summary>
        /// Draws only the marker for the current selection, at the stacked offset its hit rectangle
        /// uses. The two line up when all markers share one height, because the offset multiplies
        /// the selected marker's own height by its index.
        /// </summary>
        private void DesenhaMarcadores()
        {
            Vector2 vPos = POS_MARCADORES;
            int sel = (int)ObjGraficos.SelecaoAtual;
            vPos.Y += ((TxMarcadores[sel].Height + MARGEM_MARC) * sel);

            SprBatch.Draw(TxMarcadores[sel], Vp.Trans(vPos), Color.White);
        }



        private void DesenhaQtdConstr()
        {
            Vector2 vPos = POS_QTD_CONSTR;
            int coluna = 0;

            Texture2D texConstr;
            Vector2 vExib;
            int qtd;
            foreach (Type t in LstTiposConstr)
            {
                texConstr = ImageManager.GetTexture(t);
                vExib = vPos;
                // Subtracting the scaled height puts the bottom of the image on the row baseline,
                // so buildings of different heights line up.
                vExib.Y -= texConstr.Height * RATIO_CONSTR;
                SprBatch.Draw(texConstr, Vp.Trans(vExib), null, Color.White, 0f, Vector2.Zero, RATIO_CONSTR, SpriteEffects.None, 0f);

                // Moves to 5 pixels past the right edge of the scaled image and back down to the
                // baseline.
                vExib.X += (texConstr.Width * RATIO_CONSTR + 5f);
                vExib.Y += (texConstr.Height * RATIO_CONSTR);
                // A type with no entry in QtdConstr is shown as 0.
                if (!Mundo.EstatisticaQuickPlay.QtdConstr.TryGetValue(t, out qtd))
                {
                    qtd = 0;
                }

                // The count is drawn 40 pixels above the baseline and 10 pixels left of that
                // point, and then both offsets are undone.
                vExib.Y -= 40;
                vExib.X += MARGEM_QTD_TEXTO_X;
                SprBatch.DrawString(FtQtdConstr, qtd.ToString(), Vp.Trans(vExib), Color.Black);
                vExib.Y += 40;
                vExib.X -= MARGEM_QTD_TEXTO_X;

                vPos.X += ESPACAMENTO_QTD_X;

                // For example, after the seventh building the counter reaches 7, so the next
                // building starts at the left edge, 50 pixels lower.
                coluna++;
                if (coluna > CONSTR_POR_LINHA)
                {
                    coluna = 0;
                    vPos.X = POS_QTD_CONSTR.X;
                    vPos.Y += ESPACAMENTO_QTD_Y;
                }
            }
        }


        /// <summary>
        /// The ranking object updates every frame. Of the key actions, only the first match in the
        /// order up, down, confirm, cancel is handled.
        /// </summary>
        protected override void OnUpdate(GameTime gameTime)
        {
            ObjRanking.Update(gameTime);

            int IDclicado;
            // Hover selection is checked only when the mouse moves, so a resting cursor does not
            // undo a selection made with the keys.
            if (InputPool.MoveuMouse())
            {
                IDclicado = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);
                // A miss or the close button leaves the chart unchanged; any marker id is cast
                // directly to a category.
                if (IDclicado != -1 && IDclicado != MOUSE_FECHA)
                {
                    ObjGraficos.SelecaoAtual = (Gr_sel)IDclicado;
                }
            }

            if (InputPool.AcaoUp(false))
            {
                int atual = (int)ObjGraficos.SelecaoAtual;
                atual--;
                // Moving up from the first category wraps to the last one, 6.
                if (atual < 0)
                {
                    atual = 6;
                }
                ObjGraficos.SelecaoAtual = (Gr_sel)atual;
            }
            else if (InputPool.AcaoDown(false))
            {   
                int atual = (int)ObjGraficos.SelecaoAtual;
                atual++;
                // Moving down from the last category, 6, wraps to 0.
                if (atual >= 7)
                {
                    atual = 0;
                }
                ObjGraficos.SelecaoAtual = (Gr_sel)atual;
            }
            else if (InputPool.AcaoConfirma(false))
            {
                // Confirm closes the screen only when the cursor is over the close button;
                // confirming over a marker does nothing here.
                IDclicado = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);
                if (IDclicado == MOUSE_FECHA)
                {
                    SairTela();
                }
            }
            else if (InputPool.AcaoCancelar(false))
            {
                SairTela();
            }
        }


        /// <summary>
        /// Resets the ranking result, clears Saida and switches to the main menu.
        /// </summary>
        private void SairTela()
        {
            ObjRanking.ResRankOnline = -1;
            Saida = null;
            Sair(TelaPool.MainMenu);
        }
    }
}
