using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using PeldaDor.Mouse;

namespace CityRain
{
    /// <summary>
    /// Credits screen: shows one group from the data file at a time, fading it in, holding it, then
    /// fading it out before the next.
    /// </summary>
    class Creditos : TelaCityRain, ITelaPlaca
    {
        #region Constantes
        /// <summary>
        /// Controle de estado do Mouse nas opcoes
        /// </summary>
        const int MOUSE_STATE = 0;

        /// <summary>
        /// Ratio normal da imagem de fundo (1.2f)
        /// </summary>
        const float RATIO_NORMAL = 1.2f;

        private const int TEMPO_FADE = 500;
        private const int TEMPO_MOSTRA_TELA = 2000;
        private const int MARGEM_TITULO = 100;
        private const int MARGEM_PESSOAS = 50;
        private const int ALTURA_PLACA = 400;
        private const int ENTRELINHAS_PESSOAS = 22;
        #endregion

        #region Internal
        internal Creditos(CityRain game)
            : base(game)
        {
            EstadoJogo = GameStates.Credits;

            TxPlacaPrincipal = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Creditos\\PlacaPrincipal"));
            FtTitulo = Content.Load<SpriteFont>("Contents\\Fonts\\CreditosTitulo");
            FtPessoa = Content.Load<SpriteFont>("Contents\\Fonts\\CreditosPessoaXBOX");

            LstInformacoes = new List<List<string>>();         

            string caminhoDialogo = RaizPrograma +
                "/" + GameCore.Mundo.Textos.GetSprite("creditos.dat");

            // The file is XML-serialized List<List<string>>: each inner list holds a title
            // followed by the names shown under it.
            FileStream fileStr = System.IO.File.Open(caminhoDialogo,
                FileMode.Open,
                FileAccess.Read,
                FileShare.Read);


            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(LstInformacoes.GetType());
            // fileStr is closed only when Deserialize succeeds; a read error leaves it open until
            // it is collected.
            this.LstInformacoes = (List<List<string>>)ser.Deserialize(fileStr);
            fileStr.Close();

            

            Saida = new PlacasTrans(game, PlacasTrans.eOperacao.Entrando);
            base.OnIniciarEntrada += new PeldaDor.Tela.OnEvento(Creditos_OnIniciarEntrada);

            // Carrega textura do botao voltar
            TxOpcoes[(int)eOpcoes.Voltar] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Creditos\\S_Back"));

            //Calcula os deslocamentos
            CalcDesloc();

            //Define a posicao que os limites serao colocados
            Vector2 offset = PosSprites.GetVector(ePosSprites.CreditsMenu_Back);
            // These already include the plate offset, and the mouse rectangle below uses
            // them as they are.
            PosOpcoes[0].X = Placa_Desc_X + offset.X;
            PosOpcoes[0].Y = Placa_Desc_Y + offset.Y;

				
            //Add as opcoes de mouse
            MousePool = new MouseControl();
            MousePool.CriaState(MOUSE_STATE);
            MousePool.AddRect(MOUSE_STATE, new Rectangle((int)PosOpcoes[0].X,
                                                                    (int)PosOpcoes[0].Y,
                                                                    TxOpcoes[0].Width, 
                                                                    TxOpcoes[0].Height), 
                                                                    (int)eOpcoes.Voltar);
        }
        #endregion

        #region Fields

        /// <summary>
        /// Fonte para o título
        /// </summary>
        private SpriteFont FtTitulo;

        /// <summary>
        /// Fonte para as pessoas
        /// </summary>
        private SpriteFont FtPessoa;

        // Estado de transição do título e créditos
        enum eEstado
        {
            Nenhum = 0,
            FadeIn = 1,
            Normal = 2,
            FadeOut = 3
        }
        private eEstado EstadoPlaca = eEstado.Nenhum;

        /// <summary>
        /// Tempo decorrido desde a última transição
        /// </summary>
        private int TempoPassado = 0;

        /// <summary>
        /// Textura de fundo dos créditos
        /// </summary>
        public Texture2D TxPlacaPrincipal
        {
            get;
            set;
        }

        /// <summary>
        /// Informações a serem exibidas na tela de crédito
        /// </summary>
        private List<List<string>> LstInformacoes;

        /// <summary>
        /// Informação atual a ser exibida
        /// </summary>
        private int IdxInfoAtual;
        #endregion

        #region Baseado no MenuPausaTela

        // Trinco e MouseControl
        public int Placa_Desc_X
        {
            get;
            set;
        }

        public int Placa_Desc_Y
        {
            get;
            set;
        }

        MouseControl MousePool = new MouseControl();

        Texture2D[] TxOpcoes = new Texture2D[(int)eOpcoes.TOTAL];
        Vector2[] PosOpcoes = new Vector2[(int)eOpcoes.TOTAL];

        int IdxOpcoes;

        enum eOpcoes
        {
            Voltar = 0,
            TOTAL
        }

        /// <summary>
        /// While the city background animates, the scale follows its RatioGeral; otherwise it is 1.
        /// </summary>
        public float Ratio()
        {
            if (TelaPool.FundoCidade.Animar)
            {
                return 1 + CityRain.RegraDe3(0.2f, -0.4f, RATIO_NORMAL - TelaPool.FundoCidade.RatioGeral);
            }

            return 1f;
        }

        /// <summary>
        /// Calcula os deslocamentos das imagens exibidas na Placa
        /// </summary>
        public void CalcDesloc()
        {
            this.Placa_Desc_X = CityRain.CentralizaSpriteEmX(this.TxPlacaPrincipal.Width);
            // Anchors the scaled plate to the bottom of a 720-pixel-high screen.
            this.Placa_Desc_Y = (int)(720f - TxPlacaPrincipal.Height * Ratio());
        }

        #endregion

        #region Handles Events

        /// <summary>
        /// Método para realizar os procedimentos necessários
        /// quando uma nova entrada for necessária
        /// </summary>
        void Creditos_OnIniciarEntrada()
        {
            // Each entry into the screen starts again from the first group, faded in.
            EstadoPlaca = eEstado.FadeIn;
            IdxInfoAtual = 0;
            IdxOpcoes = 0;
        }

        #endregion

        #region Overrides
        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            if (InputPool.MoveuMouse())
                IdxOpcoes = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);

            if (InputPool.AcaoDown(false) || InputPool.AcaoUp(false) ||
                InputPool.AcaoLeft(false) || InputPool.AcaoRight(false))
                IdxOpcoes = 0;
            else if (InputPool.AcaoCancelar(false) || InputPool.AcaoConfirma(false))
            {
                /* O usuario selecionou para voltar, entao */
                Sound.TocarSomVoltar();
                this.Sair(TelaPool.MainMenu);
            }

            // Adiciona o tempo decorrido
            this.TempoPassado += gameTime.ElapsedGameTime.Milliseconds;

            // Avalia o estado da simulação do título e créditos
            switch (this.EstadoPlaca)
            {
                case eEstado.FadeIn:
                    if (this.TempoPassado >= TEMPO_FADE)
                    {
                        this.EstadoPlaca = eEstado.Normal;
                        this.TempoPassado = 0;
                    }
                    break;

                case eEstado.Normal:
                    // The last group never fades out, so it stays on screen until the player
                    // leaves.
                    if (this.TempoPassado >= TEMPO_MOSTRA_TELA && this.IdxInfoAtual != this.LstInformacoes.Count -1)
                    {
                        this.EstadoPlaca = eEstado.FadeOut;
                        this.TempoPassado = 0;
                    }
                    break;

                case eEstado.FadeOut:
                    if (this.TempoPassado >= TEMPO_FADE)
                    {
                        this.EstadoPlaca = eEstado.FadeIn;
                        this.TempoPassado = 0;
                        // The index advances only after the fade out finishes, so the old text is
                        // fully gone before the new one appears.
                        this.IdxInfoAtual += 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Método para exibir os créditos
        /// </summary>
        protected override void OnDraw()
        {
            base.OnDraw();

            #region Exibe o fundo
            if (Estado == PeldaDor.Tela.EstadoTela.Normal)
                TelaPool.FundoCidade.Draw(PeldaDor.Tela.EstadoTela.Normal);
            #endregion

            #region Exibe placa principal e elementos
            // Recomputed every frame because Ratio changes while the background animates.
            CalcDesloc();

            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            // Placa principal
            SprBatch.Draw(this.TxPlacaPrincipal, Vp.Trans(this.Placa_Desc_X,
                this.Placa_Desc_Y), null, Color.White, 0f, Vector2.Zero, Ratio(),
                SpriteEffects.None, 0f);

            //Só escreve se não estiver casting
            if (Estado == PeldaDor.Tela.EstadoTela.Normal)
            {
                List<string> lstTemp = LstInformacoes[IdxInfoAtual];

                // The block is centred vertically inside the ALTURA_PLACA-high area below the
                // title margin, using the title height plus one line step per name.
                Vector2 posFonte = new Vector2(CityRain.CentralizaSpriteEmX(FtTitulo.MeasureString(lstTemp[0]).X), Placa_Desc_Y + MARGEM_TITULO + (ALTURA_PLACA - (MARGEM_PESSOAS + FtTitulo.MeasureString(lstTemp[0]).Y + ENTRELINHAS_PESSOAS * (lstTemp.Count - 1))) / 2);
                // Exibe título
                SprBatch.DrawString(FtTitulo, lstTemp[0], this.Vp.Trans(posFonte), GeraCorLetras());

                posFonte.Y += MARGEM_PESSOAS;
                //Exibe informações
                for (int i = 1; i < lstTemp.Count; i++)
                {
                    posFonte.Y += ENTRELINHAS_PESSOAS;
                    posFonte.X = CityRain.CentralizaSpriteEmX(this.FtPessoa.MeasureString(lstTemp[i]).X);
                    SprBatch.DrawString(FtPessoa, lstTemp[i], this.Vp.Trans(posFonte), GeraCorLetras());
                }

                //Exibe o botão de voltar
                if (IdxOpcoes != -1)
                    SprBatch.Draw(TxOpcoes[IdxOpcoes], Vp.Trans(PosOpcoes[IdxOpcoes]), Color.White);

            }

            SprBatch.End();
            #endregion
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Método para gerar a cor do título/pessoas, dependendo do estado da tela
        /// </summary>
        /// <returns>A cor do título/pessoas</returns>
        private Color GeraCorLetras()
        {
            switch (EstadoPlaca)
            {
                case eEstado.FadeIn:
                    // Alpha grows with elapsed time over TEMPO_FADE; TempoPassado can go slightly
                    // past 500 ms before the state changes.
                    return new Color(Color.White, CityRain.RegraDe3(TEMPO_FADE, 1f, TempoPassado));
                case eEstado.Normal:
                    return Color.White;
                case eEstado.FadeOut:
                    return new Color(Color.White, 1 - CityRain.RegraDe3(TEMPO_FADE, 1f, TempoPassado));
            }

            return Color.White;
        }
        #endregion
    }
}
