using System;
using System.Collections.Generic;
using System.Linq;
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
    /// tela de vitória do jogo
    /// </summary>
    internal class GameWin : TelaCityRain
    {
        /// <summary>
        /// numero de tipos de fogos que tem na vitoria
        /// </summary>
        const int NUM_TIPOS_FOGOS = 3;

        /// <summary>
        /// tempo total para aumentar o your complete de proporção
        /// </summary>
        const int TMP_COMPLETE_SCALE = 200;
        /// <summary>
        /// tempo total para voltar o complete ao normal.
        /// </summary>
        const int TMP_COMPLETE_SCALE_VOLTA = 100;

        /// <summary>
        /// duracao de um ciclo completo da animação do fogo
        /// </summary>
        const int DURACAO_FOGO = 1500;

        /// <summary>
        /// quantidade maxima de fogos simultâneos.
        /// </summary>
        const int MAX_FOGOS_SIMULTANEOS = 100;
        
        /// <summary>
        /// altura do pulo dos pessoinhas lá embaixo
        /// </summary>
        const int ALTURA_PULO = 30;

        /// <summary>
        /// tempo para simular que todos os pessoinhas não pularam juntos
        /// </summary>
        const int TEMPO_HIBERNACAO_MAX = 2000;
        
        /// <summary>
        /// tempo da animação de incío do game win... a janela com as mensagens aparece em 1
        /// segundo.
        /// </summary>
        const int TEMPO_ANIM_GAMEWIN = 1000;

        private AnimacaoFixa[] AnFogos;

        Vector2 PosFinalGame;

        //textura final do jogo.
        Texture2D TxCongratulation, TxTexto;

        /// <summary>
        /// armazena os fogos atualmente vivos.
        /// </summary>
        List<AnimFogos> LstFogos = new List<AnimFogos>();

        /// <summary>
        /// tela da transição de fade no estilo GameWin -> Ready para começar uma quickplay
        /// </summary>
        TransicaoFade TelaSaida;

        /// <summary>
        /// construtor
        /// </summary>
        /// <param name="game"></param>
        internal GameWin(CityRain game)
            : base(game)
        {
            EstadoJogo = GameStates.GameWin;

            TelaSaida = new TransicaoFade(game);

            OnIniciarEntrada += new OnEvento(GameWin_OnIniciarEntrada);

            TxCongratulation = Content.Load<Texture2D>(Mundo.Textos.GetSprite("YouWin\\Congratulation"));
            TxTexto = Content.Load<Texture2D>(Mundo.Textos.GetSprite("YouWin\\Texto"));

            AnFogos = new AnimacaoFixa[NUM_TIPOS_FOGOS];

            // Each firework type is a fixed animation built from its own texture with the same
            // frame parameters, so the three are interchangeable in CriarNovosFogos.
            AnFogos[0] = new AnimacaoFixa(10, 3, 50, Content.Load<Texture2D>(@"Contents\Textures\FOGOS"));
            AnFogos[1] = new AnimacaoFixa(10, 3, 50, Content.Load<Texture2D>(@"Contents\Textures\FOGOS2"));
            AnFogos[2] = new AnimacaoFixa(10, 3, 50, Content.Load<Texture2D>(@"Contents\Textures\FOGOS3"));

            TelaSaida = new TransicaoFade(game);

            OnFimSaida += new OnEvento(GameWin_OnFimSaida);
        }

        /// <summary>
        /// evento de entrada na tela de vitória.
        /// </summary>
        private void GameWin_OnIniciarEntrada()
        {
            // Clearing Saida means leaving this screen has no transition unless OnUpdate sets one
            // again.
            Saida = null;
            TelaObjetivo = CityRain.circFundos.eTela.noite;

            SomPool.TocarSomGameWin();

            // Standard and BlockMania scenarios centre the banner on screen; other scenarios place
            // it above y 360 to leave room for TxTexto beneath it.
            if (Mundo.CenarioAtual is cenPadrao
                || Mundo.CenarioAtual is BlockMania)
            {
                PosFinalGame.X = CityRain.CentralizaSpriteEmX(TxCongratulation.Width);
                PosFinalGame.Y = CityRain.CentralizaSpriteEmY(TxCongratulation.Height);
            }
            else
            {
                PosFinalGame.X = CityRain.CentralizaSpriteEmX(TxCongratulation.Width);
                PosFinalGame.Y = 360 - TxCongratulation.Height;
            }

            //gerarFogosIniciais
            CriarNovosFogos();

            // The jump height is set before ComecarPulos so the citizens start with it;
            // TEMPO_HIBERNACAO_MAX staggers when each one starts.
            SaltoPool.AlturaPulo = ALTURA_PULO;
            SaltoPool.ComecarPulos(TEMPO_HIBERNACAO_MAX);
        }

        private void GameWin_OnFimSaida()
        {
            // Jumps are stopped only at the end of the exit, so citizens keep jumping during the
            // transition.
            SaltoPool.TerminarPulos();
        }

        /// <summary>
        /// The list is filled once up to 100 entries and reused on later entries, overwriting each
        /// slot with a new cloned animation.
        /// </summary>
        private void CriarNovosFogos()
        {
            Random rand = new Random();
            for (int i = 0; i < MAX_FOGOS_SIMULTANEOS; i++)
            {
                if (i >= LstFogos.Count)
                    LstFogos.Add(new AnimFogos());

                AnimFogos af = LstFogos[i];

                // Cloning gives each firework its own frame state; sharing the AnFogos instance
                // would make all of one type play in sync.
                af.anim = (AnimacaoFixa)AnFogos[rand.Next(3)].Clone();

                af.Pos = PegaPosicao(i);

                //por algum motivo a animação inicia sempre atrasada, então é
                //inicializado com um pouco de atraso.
                af.anim.UpdateAnimacao(new TimeSpan(0, 0, 0, 0, rand.Next(DURACAO_FOGO)));

                // AnimFogos is a struct, so the modified copy must be written back into the list.
                LstFogos[i] = af;
            }
        }

        /// <summary>
        /// atualiza a tela do jogo.
        /// </summary>
        /// <param name="gameTime">gameTime</param>
        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            if (InputPool.AcaoConfirma() || InputPool.AcaoCancelar())
            {
                // Only the standard scenario goes to the quick play report through the fade; other
                // scenarios return to the main menu with no transition.
                if (Mundo.CenarioAtual is cenPadrao)
                {
                    // Captures are taken now, before leaving, so the fade has both screens ready.
                    TelaSaida.SalvaEstadoParaTx(GameStates.QuickPlayReport, EstadoJogo);
                    Saida = TelaSaida;
                    Sair(TelaPool.QuickPlayReport);
                }
                else
                {
                    Saida = null;
                    Sair(TelaPool.MainMenu);
                }
            }

            AtualizarFogos(gameTime);
        }

        /// <summary>
        /// pega a posição para o fogo do presente no índice passado.
        /// </summary>
        /// <param name="idx">índice de criação</param>
        private Vector2 PegaPosicao(int idx)
        {
            // Only 13 fixed positions exist, so with 100 fireworks each position holds several
            // overlapping ones, e.g. index 27 uses position 1.
            idx %= 13;
            switch (idx)
            {
                case 0: return new Vector2(24, 132);
                case 1: return new Vector2(126,  73);
                case 2: return new Vector2(241,  81);
                case 3: return new Vector2(339,  44);
                case 4: return new Vector2(446,  31);
                case 5: return new Vector2(554,  57);
                case 6: return new Vector2(654,  88);
                case 7: return new Vector2(790,  65);
                case 8: return new Vector2(903,  99);
                case 9: return new Vector2(102, 220);
                case 10: return new Vector2(203,172);
                case 11: return new Vector2(758, 172);
                case 12: return new Vector2(892, 203);
                default: return Vector2.Zero;
            }
        }

        /// <summary>
        /// atualiza a animação dos fogos.
        /// </summary>
        /// <param name="gt">gameTime</param>
        private void AtualizarFogos(GameTime gt)
        {
            for (int i = 0; i < LstFogos.Count; i++)
            {
                LstFogos[i].anim.UpdateAnimacao(gt.ElapsedGameTime);
            }
        }

        protected override void OnDraw()
        {
            base.OnDraw();

            //desenhas os fogos atrás dos prédios.
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            // Fireworks are drawn in their own batch before DrawPlaying so the city buildings
            // cover them.
            DesenhaFogos();

            SprBatch.End();

            //desenha o playing
            DrawPlaying(GraphicsViewPort);

            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            //desenha a tela todinha
            DesenhaMenu();

            SprBatch.Draw(TxCongratulation, Vp.Trans(PosFinalGame), Color.White);

            // The extra text appears only in scenarios whose banner was placed higher in
            // GameWin_OnIniciarEntrada, 10 pixels under it.
            if (!(Mundo.CenarioAtual is cenPadrao)
                && !(Mundo.CenarioAtual is BlockMania))
            {
                Vector2 Pos = PosFinalGame;
                Pos.Y += TxCongratulation.Height + 10;

                Pos.X = CityRain.CentralizaSpriteEmX(TxTexto.Width);

                SprBatch.Draw(TxTexto, Vp.Trans(Pos), Color.White);
            }

            SprBatch.End();
        }

        /// <summary>
        /// faz a animação dos fogos.
        /// </summary>
        private void DesenhaFogos()
        {
            foreach (AnimFogos af in LstFogos)
            {
                SprBatch.Draw(af.anim.Textura, Vp.Trans(af.Pos), af.anim.RectAtual(), Color.White);
            }
        }

        /// <summary>
        /// armazena uma animação e um posição.
        /// </summary>
        private struct AnimFogos
        {
            /// <summary>
            /// animação deste fogo.
            /// </summary>
            internal AnimacaoFixa anim;

            /// <summary>
            /// posição do fogo na tela.
            /// </summary>
            internal Vector2 Pos;

            /// <summary>
            /// indica se está criado este fogo
            /// </summary>
            /// <returns></returns>
            internal bool Vazio()
            {
                return anim == null;
            }
        }
    }
}
