using System;
using GameLib;
using PeldaDor;
using PeldaDor.Animacao;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameCore;

namespace CityRain
{
    /// <summary>
    /// tela da intro do jogo.
    /// </summary>
    internal class IntroBriefing : TelaCityRain
    {
        /// <summary>
        /// tempo médio de aparecimento de uma letra em ms.
        /// </summary>
        static readonly int TEMPO_CARAC = 30;

        /// <summary>
        /// posição do mini-tela
        /// </summary>
        static readonly Vector2 POS_MINITELA = new Vector2(252, 82);

        /// <summary>
        /// posição do quadro de Catherine
        /// </summary>
        static readonly Vector2 POS_CATHERINE = new Vector2(-130, 227);

        /// <summary>
        /// posição onde nasce o texto
        /// </summary>
        static readonly Vector2 POS_TEXTO = new Vector2(259, 520);

        /// <summary>
        /// posição do play
        /// </summary>
        static readonly Vector2 POS_PLAY = new Vector2(779, 608);

        /// <summary>
        /// posição do next
        /// </summary>
        static readonly Vector2 POS_NEXT = new Vector2(783, 608);

        /// <summary>
        /// posição do skip
        /// </summary>
        static readonly Vector2 POS_SKIP = new Vector2(634, 608);

        /// <summary>
        /// estrutura que armazena uma mensagem da intro.
        /// </summary>
        private struct Mensagens
        {
            /// <summary>
            /// instancia da minitela usada.
            /// </summary>
            internal Texture2D MiniTela { get; set; }

            /// <summary>
            /// quadro da catherine a ser usada
            /// </summary>
            internal Texture2D Catherine { get; set; }

            /// <summary>
            /// mensagem da vez
            /// </summary>
            internal string Mensagem { get; set; }
        }

        /// <summary>
        /// enum que representa os estados possíveis para a Catherine.
        /// </summary>
        private enum eCatherine
        {
            /// <summary>
            /// Catherine normal
            /// </summary>
            Normal,

            /// <summary>
            /// Catherine com um ar severo.
            /// </summary>
            Seria,

            /// <summary>
            /// quantidade de expressões da catherine.
            /// </summary>
            TOTAL
        }

        /// <summary>
        /// INICIO holds index 0 and is never filled, so message slot 0 stays empty and the briefing
        /// starts at index 1.
        /// </summary>
        private enum eMensagens
        {
            /// <summary>
            /// ponto de entrada da tela para que o indice inicie em 0.
            /// </summary>
            INICIO,

            /// <summary>
            /// mensagem de saudação com o nome do jogador.
            /// </summary>
            BemVindo,

            /// <summary>
            /// mensagem com a apresentação da trama
            /// </summary>
            Apresentacao,

            /// <summary>
            /// mensagem que explica o rain
            /// </summary>
            RAIN,

            /// <summary>
            /// mensagem que explica a terra do primeiro bane
            /// </summary>
            BANE1,

            /// <summary>
            /// mensagem que explicam que o segundo bane está chegando.
            /// </summary>
            BANE2,

            /// <summary>
            /// mensagem que avisa que estamos prontos para começar.
            /// </summary>
            Ready,
            TOTAL
        }

        /// <summary>
        /// enum que contem os teis utilizados na intro.
        /// </summary>
        private enum eTelas
        {
            /// <summary>
            /// tela de saudação inicial.
            /// </summary>
            BemVindo,

            /// <summary>
            /// tela de introdução do background.
            /// </summary>
            WEPA,

            /// <summary>
            /// tela de explicação dos banes
            /// </summary>
            Bane,

            /// <summary>
            /// tela de explicação da missão limpeza.
            /// </summary>
            Limpeza,
            /// <summary>
            /// TOTAL sizes TxTelas, so a new screen must be added before it and loaded in the
            /// constructor.
            /// </summary>
            TOTAL
        }

        /// <summary>
        /// índice da montagem da mensagem da vez.
        /// </summary>
        int IdxMsg;

        /// <summary>
        /// contador de caractéres para saber quantos letras irão aparecer na tela.
        /// </summary>
        int CountCarac;

        /// <summary>
        /// contador de tempo da animação do número da produção.
        /// </summary>
        int Tempo;

        /// <summary>
        /// armazena os quadros do briefing e suas mensagens.
        /// </summary>
        Mensagens[] MsgIntro;

        /// <summary>
        /// armazena as telas a serem usadas na minitela na intro.
        /// </summary>
        Texture2D[] TxTelas;

        /// <summary>
        /// armazena os quadros da Catherine
        /// </summary>
        Texture2D[] TxCatherine;

        /// <summary>
        /// fonte da mensagem.
        /// </summary>
        SpriteFont FtMensagem;

        /// <summary>
        /// textura do fundo
        /// </summary>
        Texture2D TxFundo;

        /// <summary>
        /// textura do botão para iniciar o jogo.
        /// </summary>
        Texture2D TxBotaoPlay;

        /// <summary>
        /// textura da seta para indicar que pode mudar a mensagem.
        /// </summary>
        Texture2D TxBotaoNext;

        /// <summary>
        /// textura para indicar que é possível pular a intro.
        /// </summary>
        Texture2D TxBotaoSkip;

        InputHandler Input;

        /// <summary>
        /// construtor.
        /// </summary>
        /// <param name="game">jogo principal</param>
        internal IntroBriefing(CityRain game)
            : base(game)
        {
            // The raw input handler is kept only to read the Start button, which skips the whole
            // briefing.
            Input = game.input;
            EstadoJogo = GameStates.IntroBriefing;

            FtMensagem = Content.Load<SpriteFont>(@"Contents\Fonts\InicioBriefingTexto");

            TxFundo = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\fundo"));

            TxBotaoPlay = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\play"));
            TxBotaoNext = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\next"));
            TxBotaoSkip = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\skip"));

            TxTelas = new Texture2D[(int)eTelas.TOTAL];

            TxTelas[0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\tela01"));
            TxTelas[1] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\telaWepa"));
            TxTelas[2] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\tela02"));
            TxTelas[3] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\tela03"));

            TxCatherine = new Texture2D[(int)eCatherine.TOTAL];

            TxCatherine[0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\catherine_normal"));
            TxCatherine[1] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Intro\\catherine_seria"));

            // ConfigurarMsg reads TxCatherine and TxTelas, so it must run after they are loaded.
            ConfigurarMsg();

            OnIniciarEntrada += new OnEvento(IntroBriefing_OnIniciarEntrada);
            // Called once here so the state is valid even before the first entry event fires.
            IntroBriefing_OnIniciarEntrada();
        }

        /// <summary>
        /// evento do OnIniciarEntrada da intro
        /// </summary>
        internal void IntroBriefing_OnIniciarEntrada()
        {
            // Without a profile the welcome message stays an empty string, so it counts as
            // finished immediately and no text shows.
            if (Memoria.ProfileAtual != null)
            {
                //o seguinte código apenar substitui as 'palavras chaves' da mensagem
                //pelas informações pertinentes. as palavras chaves deverão ser
                //usadas na mensagem definidas no gerenciador de strings.

                MsgIntro[(int)eMensagens.BemVindo].Mensagem = TratarMsgBox(
                     Mundo.Textos.GetString(eStrings.Intro01)).Replace("[player]",Memoria.ProfileAtual.Nome);
            }

            // Starts at 1, the BemVindo message, skipping the unused INICIO slot.
            IdxMsg = 1;
            CountCarac = 0;
            Tempo = 0;
        }

        /// <summary>
        /// carrega todas as mensagens a serem exibidas no briefing inicial...
        /// </summary>
        private void ConfigurarMsg()
        {
            // Built from eMensagens.TOTAL, so its slots line up with the enum values used as
            // indexes.
            MsgIntro = new Mensagens[(int)eMensagens.TOTAL];

            MsgIntro[(int)eMensagens.BemVindo].Catherine = TxCatherine[0];
            MsgIntro[(int)eMensagens.BemVindo].Mensagem = "";
            MsgIntro[(int)eMensagens.BemVindo].MiniTela = TxTelas[(int)eTelas.BemVindo];

            MsgIntro[(int)eMensagens.Apresentacao].Catherine = TxCatherine[0];
            MsgIntro[(int)eMensagens.Apresentacao].Mensagem = TratarMsgBox(
                Mundo.Textos.GetString(eStrings.Intro02));
            MsgIntro[(int)eMensagens.Apresentacao].MiniTela = TxTelas[(int)eTelas.BemVindo];

            MsgIntro[(int)eMensagens.RAIN].Catherine = TxCatherine[0];
            MsgIntro[(int)eMensagens.RAIN].Mensagem = TratarMsgBox(
                Mundo.Textos.GetString(eStrings.Intro03));
            MsgIntro[(int)eMensagens.RAIN].MiniTela = TxTelas[(int)eTelas.WEPA];

            MsgIntro[(int)eMensagens.BANE1].Catherine = TxCatherine[(int)eCatherine.Seria];
            MsgIntro[(int)eMensagens.BANE1].Mensagem = TratarMsgBox(
                Mundo.Textos.GetString(eStrings.Intro04));
            MsgIntro[(int)eMensagens.BANE1].MiniTela = TxTelas[(int)eTelas.Bane];

            MsgIntro[(int)eMensagens.BANE2].Catherine = TxCatherine[(int)eCatherine.Seria];
            MsgIntro[(int)eMensagens.BANE2].Mensagem = TratarMsgBox(
                Mundo.Textos.GetString(eStrings.Intro05));
            MsgIntro[(int)eMensagens.BANE2].MiniTela = TxTelas[(int)eTelas.Bane];

            MsgIntro[(int)eMensagens.Ready].Catherine = TxCatherine[(int)eCatherine.Normal];
            MsgIntro[(int)eMensagens.Ready].Mensagem = TratarMsgBox(
                Mundo.Textos.GetString(eStrings.Intro06));
            MsgIntro[(int)eMensagens.Ready].MiniTela = TxTelas[(int)eTelas.Limpeza];
        }

        /// <summary>
        /// substitui o enter pelo zero e o divide em linhas corretas abaixo.
        /// </summary>
        /// <param name="p">string para ser tratada</param>
        private string TratarMsgBox(string p)
        {
            // Wraps the text to 640 pixels in the message font; the font must be loaded before
            // this is called.
            return CityRain.TrataMsg(p, FtMensagem, 640);
        }

        /// <summary>
        /// faz todo o procedimento de update necessário.
        /// </summary>
        /// <param name="gameTime">Tempo do jogo</param>
        protected override void OnUpdate(GameTime gameTime)
        {
            Tempo += gameTime.ElapsedGameTime.Milliseconds;

            // Start skips even while text is still being typed.
            if (Input.GamePadState.Buttons.Start == ButtonState.Pressed)
            {
                SairTela();
                return;
            }


            if (FinalizouTexto())
            {
                if (InputPool.AcaoConfirma() || InputPool.AcaoRight())
                {
                    if (UltimaMensagem())
                    {
                        SairTela();
                    }
                    else
                    {
                        ProximaMensagem();
                    }
                }
            }
            else
            {
                // One letter is revealed each time more than 30 ms have passed, so a 100-letter
                // message takes a little over 3 seconds.
                if (Tempo > TEMPO_CARAC)
                {
                    Tempo = 0;
                    CountCarac++;
                }
                // A confirm press while typing only completes the text; a second press is needed
                // to advance.
                if (InputPool.AcaoConfirma() || InputPool.AcaoRight())
                {
                    ForcaFinalizarTexto();
                }
            }

           
        }
        
        /// <summary>
        /// indica se a mensagem da vez é a última do briefing.
        /// </summary>
        private bool UltimaMensagem()
        {
            // Ready is the last filled slot, so advancing stops there and IdxMsg never reaches
            // TOTAL.
            return IdxMsg == (int)eMensagens.Ready;
        }

        /// <summary>
        /// prepara o jogo para iniciar...
        /// </summary>
        private void SairTela()
        {
            // The game always starts at Level1 with a fall speed of 0.1 before the screen leaves
            // for the how-to-play screen.
            Mundo.CenarioAtual = new Level1();
            Mundo.VelCaida = 0.1f;
            NovoGame();
            SomPool.TocarMusicaJogo();
            Saida = null;
            Sair(TelaPool.HowToPlay);
        }

        /// <summary>
        /// paza para a próxima mensagem do briefing.
        /// </summary>
        private void ProximaMensagem()
        {
            CountCarac = 0;
            IdxMsg++;
        }

        /// <summary>
        /// mostra a mensagem da vez inteira de uma só vez.
        /// </summary>
        private void ForcaFinalizarTexto()
        {
            CountCarac = MsgIntro[IdxMsg].Mensagem.Length;
        }
         
        /// <summary>
        /// indica se a mensagem da vez chegou ao fim.
        /// </summary>
        private bool FinalizouTexto()
        {
            // Uses equality, so CountCarac must never pass the length; the ForcaFinalizarTexto and
            // Substring calls depend on that too.
            return CountCarac == MsgIntro[IdxMsg].Mensagem.Length;
        }

        /// <summary>
        /// faz todo o desenho da tela.
        /// </summary>
        protected override void OnDraw()
        {
            base.OnDraw();

            // The background is opaque, so it is drawn with no blending in its own batch before
            // the alpha-blended layers.
            SprBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None);
            SprBatch.Draw(TxFundo, Vp.Trans(0, 0), Color.White);
            SprBatch.End();
            
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            SprBatch.Draw(MsgIntro[IdxMsg].Catherine, POS_CATHERINE, Color.White);
            SprBatch.Draw(MsgIntro[IdxMsg].MiniTela, POS_MINITELA, Color.White);

            //faz um substring das mensagens até a contagem de caractéres.
            string strMsg = MsgIntro[IdxMsg].Mensagem.Substring(0, CountCarac);

            // The black copy is drawn first at the shadow offset so the white text sits on top of
            // it.
            SprBatch.DrawString(FtMensagem, strMsg, CityRain.Sombra(POS_TEXTO), Color.Black);
            SprBatch.DrawString(FtMensagem, strMsg, POS_TEXTO, Color.White);

            SprBatch.Draw(TxBotaoSkip, POS_SKIP, Color.White);
            if (UltimaMensagem())
            {
                SprBatch.Draw(TxBotaoPlay, POS_PLAY, Color.White);
            }
            else
            {
                SprBatch.Draw(TxBotaoNext, POS_NEXT, Color.White);
            }
            SprBatch.End();
        }
    }
}
