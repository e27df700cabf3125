/*
 * Shows a campaign statistics screen with the 19 special constructions as a grid of thumbnails,
 * plus details of the one under the mouse. The constructor registers one mouse hit rectangle per
 * grid slot. OnUpdate turns mouse movement into the hovered index, and OnDraw uses that index to
 * draw the enlarged item, its name, description and features, then draws the thumbnail grid. Both
 * the hit rectangles and the thumbnails put index i at column i % 10 and row i / 10. Constructions
 * not in Mundo.EspeciaisDestravadas are drawn tinted black and their text is withheld.
 */
namespace CityRain
{
    #region Using Directives

    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using GameCore;
    using PeldaDor.Mouse;

    #endregion

    internal class Statistics_Campanha : TelaCityRain
    {
        private SpriteFont ftTitulo;
        private SpriteFont ftDescr;
        private SpriteFont ftCarac;

        private MouseControl MousePool;
        /// <summary>
        /// Hovered slot index, used both as the mouse rectangle id and, cast to eConstrEspeciais,
        /// as the construction to show; OnDraw treats -1 as nothing to show.
        /// </summary>
        private int IdxOpcao;
        /// <summary>
        /// Parent screen that supplies the plate origin for the hit rectangles, the Ratio() scale
        /// and the Estado that decides whether the selected item is drawn.
        /// </summary>
        private Statistics TelaPai;

        /// <summary>
        /// constantes que definem algumas posições nos sprites
        /// </summary>
        #region Constantes
        private static readonly Color COR_FONTES = new Color(Color.White, 0.8f);
        private static readonly Vector2 INICIO_MINIATURAS = new Vector2(23, 280);
        private static readonly Vector2 POS_SELECIONADO = new Vector2(30, 90);
        /// <summary>
        /// Derived text positions before the viewport transform: title at (140, 90), description 40
        /// lower at (140, 130), features 20 lower again at (140, 150).
        /// </summary>
        private static readonly Vector2 POS_TITULO = new Vector2(POS_SELECIONADO.X + 110, POS_SELECIONADO.Y);
        private static readonly Vector2 POS_DESCR = new Vector2(POS_TITULO.X, POS_TITULO.Y + 40);
        private static readonly Vector2 POS_CARAC = new Vector2(POS_DESCR.X, POS_DESCR.Y + 20);
        #endregion

        #region constantes
        /// <summary>
        /// constantes que definem algumas padrões visuais
        /// </summary>
        private const float RATIO_MINIATURAS = 0.5f;
        private const int QTD_CONSTR_LINHAS = 10;
        private const int ESPACO_X = 55;
        private const int ESPACO_Y = 70;
        private const int TAMANHO_LINHAS = 420;

        /// <summary>
        /// constantes que definem estados do mouse
        /// </summary>
        private const int MOUSE_STATE = 1;
        #endregion

        internal Statistics_Campanha(CityRain game, Statistics pai) : base(game)
        {
            TelaPai = pai;

            #region Config do Mouse
            MousePool = new MouseControl();
            // Cria estados
            MousePool.CriaState(MOUSE_STATE);

            // Adicionar Rects
            for (int i = 0; i < 19; i++)
            {
                // Slot i gets an ESPACO_X by ESPACO_Y rectangle at the plate origin plus (48 +
                // column*55, 396 + (row-1)*70), using the unscaled constants. For example, i = 12
                // is column 2, row 1, giving offset (158, 396), and i = 0 gives (48, 326). Each
                // index 0 to 18 is later cast straight to eConstrEspeciais, so the grid follows
                // the enum's value order.
                MousePool.AddRect(
                    MOUSE_STATE,
                    new Rectangle(
                        pai.Placa_Desc_X + (int)INICIO_MINIATURAS.X + 25 + CalcColuna(i) * ESPACO_X,
                        pai.Placa_Desc_Y + (int)INICIO_MINIATURAS.Y + 116  + (CalcLinha(i)-1) * ESPACO_Y,
                        ESPACO_X,
                        ESPACO_Y
                    ),
                    i);
            }
            #endregion

            // fontes
            ftTitulo = Content.Load<SpriteFont>(@"Contents\Fonts\ConstrEspNome");
            ftDescr = Content.Load<SpriteFont>(@"Contents\Fonts\ConstrEspDescr");
            ftCarac = Content.Load<SpriteFont>(@"Contents\Fonts\ConstrEspCarac");

            // -1 significa que nenhum item esta sendo selecionado
            // mouse pode estar em cima mas ainda nao clicou
            IdxOpcao = -1;
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            // atualizou movimento do mouse?
            if (InputPool.MoveuMouse())
            {
                // The index is re-evaluated only when the mouse moves, so the last value stays
                // while the mouse is still; the id returned is the slot index registered in the
                // constructor.
                IdxOpcao = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);
            }
        }

        protected override void OnDraw()
        {
            // redesenha tudo
            base.OnDraw();

            // begin
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            int Linha, Coluna;
            eConstrEspeciais p;
            Texture2D t;

            // Parent's scale factor, applied to every text scale, to the thumbnail scale and to
            // the thumbnail offsets.
            float aux = TelaPai.Ratio();
            // selecionado
            if (IdxOpcao != -1 && TelaPai.Estado == PeldaDor.Tela.EstadoTela.Normal)
            {
                // desenha item selecionado
                p = (eConstrEspeciais)IdxOpcao;
                t = ImageManager.GetTextureConstEspecial(Especiais.TipoPecaEspecial(p));
                // A locked construction still shows its texture, but tinted black, with ??? as its
                // name, the UnlockConstr text in place of the description, and no features line.
                bool ok = Mundo.EspeciaisDestravadas.Contains(p);
                SprBatch.Draw(t, Vp.Trans(POS_SELECIONADO), ok ? Color.White : Color.Black);

                SprBatch.DrawString(ftTitulo, ok ? Especiais.NomePecaEspecial(p) : "???", Vp.Trans(POS_TITULO),
                COR_FONTES, 0, Vector2.Zero, aux, SpriteEffects.None, 0);

                // exibe msg de descricao e caracteristicas do item selecionado
                SprBatch.DrawString(ftDescr, ok ? Especiais.DescrPecaEspecial(p) : Mundo.Textos.GetString(eStrings.UnlockConstr), Vp.Trans(POS_DESCR),
                    COR_FONTES, 0, Vector2.Zero, aux, SpriteEffects.None, 0);

                // caracteristicas
                if (ok) SprBatch.DrawString(ftCarac, CityRain.TrataMsg(Especiais.FuncPecaEspecial(p), ftCarac, TAMANHO_LINHAS), Vp.Trans(POS_CARAC),
                    COR_FONTES, 0, Vector2.Zero, aux, SpriteEffects.None, 0);
            }

            // Salva estado e altera viewport para iterar nos exibidores
            Vp.SalvarEstado();
            // Moves the viewport origin to the scaled grid start so each thumbnail below is placed
            // relative to it; RecuperarEstado afterwards restores the saved viewport so drawing
            // after the grid is not offset.
            Vp.X += (int)(INICIO_MINIATURAS.X * TelaPai.Ratio());
            Vp.Y += (int)(INICIO_MINIATURAS.Y * TelaPai.Ratio());

            // Desenha miniaturas
            for (int i = 0; i < 19; i++)
            {
                Linha = CalcLinha(i);
                Coluna = CalcColuna(i);

                p = (eConstrEspeciais)i;
                t = ImageManager.GetTextureConstEspecial(Especiais.TipoPecaEspecial(p));
                // Thumbnails are drawn at half size times aux and raised by half their texture
                // height, so each one's bottom sits on its row line. For example, column 3, row 1
                // with aux 1 and a 100-pixel-high texture lands at (165, 20) from the grid start.
                SprBatch.Draw(t, 
                    Vp.Trans(Coluna * ESPACO_X * aux, Linha * ESPACO_Y * aux - (int)(t.Height * RATIO_MINIATURAS * aux)),
                    null,
                    Mundo.EspeciaisDestravadas.Contains(p) ? Color.White : Color.Black ,
                    0,
                    Vector2.Zero,
                    RATIO_MINIATURAS * aux,
                    SpriteEffects.None,
                    0);
            }
            Vp.RecuperarEstado();

            SprBatch.End();
        }


        #region Calc Pos Miniaturas
        private static int CalcColuna(int idx)
        {
            // Column within a row of QTD_CONSTR_LINHAS (10) slots; for example, 13 gives 3.
            return idx % QTD_CONSTR_LINHAS;
        }

        private static int CalcLinha(int idx)
        {
            // Row by whole division by 10; for example, 13 gives 1, so indices 0 to 18 fill rows 0
            // and 1.
            return (int)Math.Floor(idx / (double)QTD_CONSTR_LINHAS);
        }
        #endregion


    }
}
