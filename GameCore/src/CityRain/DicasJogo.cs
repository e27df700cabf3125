/*
 * Shows a loading screen with one gameplay hint over the city background, then moves on to play
 * after a fixed time. On entry a hint is chosen according to the current level. OnUpdate fades the
 * loading animation and hint in over TEMPO_FADE ms and holds for TEMPO_CARREGANDO ms, 5500 ms in
 * total. It then saves the exit transition and calls Sair. OnDraw renders each line of the hint
 * centered, with a dark shadow, while the screen is Normal or Saindo. Game music starts once the
 * exit ends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor.Animacao;
using Microsoft.Xna.Framework;
using GameCore;

namespace CityRain
{
    class DicasJogo : TelaCityRain
    {
        const int TEMPO_CARREGANDO = 4000;
        const int TEMPO_FADE = 1500;
        const int NUM_DICAS_INICIAL = 3;
        const int NUM_DICAS_NORMAL = 18;
        /// <summary>
        /// Length of ArrDicasEscolhidas. SortearMsg needs each source array to hold at least this
        /// many hints, or its loop cannot find enough distinct indices.
        /// </summary>
        const int NUM_DICAS_ESCOLHIDAS = 1;

        static readonly int POS_INICIAL_DICAS_Y = 370;
        static readonly int ENTRELINHAS_DICAS = 46;

        int LoadingX, LoadingY;

        Animacao AnLoading;

        internal SpriteFont FtDicas;

        enum eEstado
        {
            FadeIn, Normal
        }

        TransicaoFade TelaSaida;

        string[] ArrDicasInicial;
        string[] ArrDicasNormal;
        string[] ArrDicasEscolhidas = new string[NUM_DICAS_ESCOLHIDAS];

        int TempoPassado;
        Color CorFade;
        eEstado EstadoFade;


        internal DicasJogo(CityRain game):base(game)
        {
            EstadoJogo = GameStates.Dicas;
            LoadingX = TelaPool.Loading.LoadingX;
            // Position and animation come from the shared loading screen. The animation is the
            // same object, advanced here in OnUpdate, and it is drawn 50 px higher.
            LoadingY = TelaPool.Loading.LoadingY - 50;
            AnLoading = TelaPool.Loading.AnLoading;


            FtDicas = Content.Load<SpriteFont>("Contents\\Fonts\\DicasXBOX");

            //Setar as mensagens de ajuda que serao escolhidas
            ArrDicasInicial = new string[NUM_DICAS_INICIAL];
            for (int i = 0; i < NUM_DICAS_INICIAL; i++)
            {
                // Relies on the enum values from LoadingHint1 being consecutive: i = 0..2 reads
                // LoadingHint1 and the two values after it.
                ArrDicasInicial[i] = Mundo.Textos.GetString((eStrings)((int)eStrings.LoadingHint1 + i));
            }           
            ArrDicasNormal = new string[NUM_DICAS_NORMAL];
            for (int i = 0; i < NUM_DICAS_NORMAL; i++)
            {
                // Same pattern for 18 consecutive values starting at LoadingHint4.
                ArrDicasNormal[i] = Mundo.Textos.GetString((eStrings)( (int)eStrings.LoadingHint4 + i));
            }


            OnIniciarEntrada += new OnEvento(DicasJogo_OnIniciarEntrada);

            TelaSaida = new TransicaoFade(game);
            Saida = TelaSaida;
            OnFimSaida += new OnEvento(DicasJogo_OnFimSaida);

        }

        void DicasJogo_OnIniciarEntrada()
        {
            EstadoFade = eEstado.FadeIn;
            TempoPassado = 0;
            // Computes CorFade with TempoPassado at 0, so the first frame starts at the beginning
            // of the fade rather than the color left from a previous visit.
            CalcCorFade();

            // Se a partida eh a inicial sorteia dicas de inicio de jogo
            if (CenarioInicial())
            {
                SortearMsg(ArrDicasInicial);
                return;
            }
            else if (Mundo.CenarioAtual is Level6)
            {
                // Level6 always shows this fixed hint, stored directly without going through
                // TrataMsg.
                ArrDicasEscolhidas[0] = Mundo.Textos.GetString(eStrings.LoadingHint14);
            }
            else
                SortearMsg(ArrDicasNormal);


        }

        private void DicasJogo_OnFimSaida()
        {
            SomPool.TocarMusicaJogo();
        }

        /// <summary>
        /// Retorna true se o cenario inicial eh uma das 4 fases iniciais
        /// </summary>
        /// <returns></returns>
        bool CenarioInicial()
        {
            return Mundo.CenarioAtual is Level1 || Mundo.CenarioAtual is Level2 ||
                Mundo.CenarioAtual is Level3 || Mundo.CenarioAtual is Level4;
        }

        /// <summary>
        /// Sorteia NUM_DICAS_ESCOLHIDAS mensagens do array e joga no array de dicas escolhidas
        /// </summary>
        void SortearMsg(string[] arr)
        {            
            List<int> lstSorteados = new List<int>();
            // i only advances on an index not drawn before. With NUM_DICAS_ESCOLHIDAS = 1, the
            // first draw is always taken.
            for (int i = 0; i < NUM_DICAS_ESCOLHIDAS;)
            {
                Random r = new Random();
                int sorteado = r.Next(arr.Length);
                if (!lstSorteados.Contains(sorteado))
                {
                    lstSorteados.Add(sorteado);
                    // The text goes through TrataMsg with the font and a width of 720. OnDraw
                    // later splits the result on '\n'.
                    ArrDicasEscolhidas[i] = CityRain.TrataMsg(arr[sorteado], FtDicas, 720);
                    i++;
                }
            }
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);

            AnLoading.UpdateAnimacao(gameTime.ElapsedGameTime);
            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
            switch (EstadoFade)
            {
                case eEstado.FadeIn:
                    // CorFade is only recalculated during FadeIn. In Normal it keeps the value
                    // from the last FadeIn frame, which is computed before TempoPassado is reset.
                    CalcCorFade();
                    if (TempoPassado >= TEMPO_FADE)
                    {
                        // The reset makes the Normal phase count its TEMPO_CARREGANDO from zero.
                        TempoPassado = 0;
                        EstadoFade = eEstado.Normal;
                    }
                    break;
                case eEstado.Normal:
                    if (TempoPassado >= TEMPO_CARREGANDO)
                    {

                        // Terminar fase de dicas carregando o estado de entrada
                        TelaSaida.SalvaEstadoParaTx(GameStates.Playing, GameStates.Dicas);
                        Sair(null);

                    }
                    break;
                default:
                    break;
            }
        }

        void CalcCorFade()
        {
            CorFade = new Color(Color.White, CityRain.RegraDe3(TEMPO_FADE, 1, TempoPassado));
        }

        protected override void OnDraw()
        {
            base.OnDraw();

            if (Estado == EstadoTela.Normal ||
                Estado == EstadoTela.Saindo)
            {

                if (Estado == EstadoTela.Normal)
                {
                    // The city background is drawn only in Normal, not while leaving.
                    TelaPool.FundoCidade.Draw(EstadoTela.Normal);
                }

                SprBatch.Begin(SpriteBlendMode.AlphaBlend);
                SprBatch.Draw(AnLoading.Textura, Vp.Trans(LoadingX, LoadingY), AnLoading.RectAtual(), CorFade);

                Vector2 pos = new Vector2();
                pos.Y = POS_INICIAL_DICAS_Y;
                for (int i = 0; i < ArrDicasEscolhidas.Length; i++)
                {
                    String[] msg = ArrDicasEscolhidas[i].Split('\n');
                    for (int j = 0; j < msg.Length; j++)
                    {
                        // The shadow alpha comes from RegraDe3 with 255, 0.5 and the text alpha,
                        // so the shadow fades together with the text.
                        Color cor = new Color(Color.Black, CityRain.RegraDe3(255, 0.5f, CorFade.A));
                        pos.X = CityRain.CentralizaSpriteEmX(FtDicas.MeasureString(msg[j]).X);
                        // Shifts the viewport 2 px down and right for the shadow, then restores it
                        // so the main text drawn next is not offset.
                        Vp.SalvarEstado();
                        Vp.X = Vp.X + 2;
                        Vp.Y = Vp.Y + 2;
                        SprBatch.DrawString(FtDicas, msg[j], Vp.Trans(pos), cor);
                        Vp.RecuperarEstado();

                        pos.X = CityRain.CentralizaSpriteEmX(FtDicas.MeasureString(msg[j]).X);
                        SprBatch.DrawString(FtDicas, msg[j], Vp.Trans(pos), CorFade);
                        // Each line moves down 46 px, and each hint adds one extra 46 px gap. A
                        // two-line hint draws its lines at y 370 and 416.
                        pos.Y += ENTRELINHAS_DICAS;
                    }
                    pos.Y += ENTRELINHAS_DICAS;
                }
                SprBatch.End();
            }
        }
    }
}
