/*
 * Plays the end-of-game screen. Entering the screen calculates where two title images start and
 * stop, collects up to two game-over reasons and sets the entry fade. After that, each update
 * moves the images through a timed slide-in, a short spring apart and a rest phase, then fades the
 * reasons in. The rest phase also starts a background ranking check, whose result is drawn beside
 * the titles. Confirm or cancel leaves at any moment, and the next screen depends on the kind of
 * scenario being played.
 */
using System;
using System.Threading;
using Microsoft.Xna.Framework;
using PeldaDor.Mouse;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using GameCore;
using Microsoft.Xna.Framework.Content;

namespace CityRain
{
    class GameOver : TelaCityRain
    {
        #region EnumAuxiliar
        /// <summary>
        /// Update runs these states in declaration order, and TempoPassado goes back to zero at
        /// each change.
        /// </summary>
        enum eEstadosGameOver { Juntando, Separando, Parado }
        #endregion

        #region Constantes
        const int MAX_MOTIVOS = 2;
        /// <summary>
        /// Durations in milliseconds, each measured against TempoPassado.
        /// </summary>
        const int TEMPO_JUNTAR = 600;
        const int TEMPO_SEPARAR = 50;
        const int TEMPO_FADE = 1000;
        /// <summary>
        /// Pixel offsets: the final pair overlaps by 15 each, the joined pose adds 8 more, and the
        /// whole group is raised by 100.
        /// </summary>
        const int OFFSET_POS_FINAL = 15;
        const int OFFSET_POS_JUNTOS = 8;
        const int OFFSET_DESLOCAMENTO = -100;

        static readonly Vector2 POS_CENTRAL_TEXTO = new Vector2(512, 515);
        static readonly Vector2 POS_RANK_ONLINE = new Vector2(753, 493);
        #endregion

        #region Variaveis
        Texture2D _txGame;
        Texture2D _txOver;
        Texture2D _txAborted;
        Texture2D _txOperation;
        /// <summary>
        /// Read again on every draw and position calculation, so the images follow whichever
        /// scenario is current at that moment.
        /// </summary>
        Texture2D TxTopo
        {
            get
            {
                if (Mundo.CenarioAtual is BlockMania) return _txGame;
                return _txOperation;
            }
        }
        Texture2D TxBaixo
        {
            get
            {
                if (Mundo.CenarioAtual is BlockMania) return _txOver;
                return _txAborted;
            
            }
        }
        Color CorFade;
        Vector2 PosInicioTexto;
        List<string> LstTexto;
        #region Posicoes
        Vector2 PosTopo;
        Vector2 PosBaixo;

        Vector2 PosGameJunto;
        Vector2 PosOverJunto;

        Vector2 PosGameInicial;
        Vector2 PosOverInicial;

        Vector2 PosGameFinal;
        Vector2 PosOverFinal;
        #endregion
        eEstadosGameOver EstadoGameOver;
        int TempoPassado;
        SpriteFont FtMotivos;
        #endregion
        #region Transicoes
        TransicaoFade TelaFadeEntrada;
        TransicaoFade TelaFadeSaida;
        #endregion
        RankingEndGame ObjRanking;
        Thread ThreadRanking;
        internal GameOver(CityRain game)
            : base(game)
        {
            ObjRanking = new RankingEndGame(game);

            EstadoJogo = GameStates.GameOver;

            _txGame = Content.Load<Texture2D>(Mundo.Textos.GetSprite("GameOver\\Game"));
            _txOver = Content.Load<Texture2D>(Mundo.Textos.GetSprite("GameOver\\Over"));
            _txAborted = Content.Load<Texture2D>(Mundo.Textos.GetSprite("GameOver\\Aborted"));
            _txOperation = Content.Load<Texture2D>(Mundo.Textos.GetSprite("GameOver\\Operation"));
            // Positions are worked out here and again on every entry, because the image sizes
            // depend on the scenario current at the time.
            CalcPosicoes();
            OnIniciarEntrada += new OnEvento(GameOver_OnIniciarEntrada);
            OnFimSaida += new OnEvento(GameOver_OnFimSaida);
            TelaFadeEntrada = new TransicaoFade(game);
            Entrada = TelaFadeEntrada;

            TelaFadeSaida = new TransicaoFade(game);
            Saida = TelaFadeSaida;
            FtMotivos = Content.Load<SpriteFont>(@"Contents\Fonts\GameOver");

            // -1 is also written on every exit, so each visit starts from the same ranking value.
            ObjRanking.ResRankOnline = -1;
        }

        /// <summary>
        /// Centers the two images as a vertically stacked pair, pulls them 15 px toward each other
        /// and then lifts the pair by 100 px. For example, a 768-high viewport with two 100-high
        /// images gives final Y values of 199 and 269 and joined Y values of 207 and 261. It also
        /// gives starting Y values of -200, just above the top edge, and 768, just below the bottom
        /// edge.
        /// </summary>
        void CalcPosicoes()
        {
            PosGameFinal.X = (GraphicsViewPort.Width / 2 - TxTopo.Width / 2);
            PosGameFinal.Y = ((GraphicsViewPort.Height / 2 - (TxTopo.Height + TxBaixo.Height) / 2) + OFFSET_POS_FINAL + OFFSET_DESLOCAMENTO);

            PosOverFinal.X = (GraphicsViewPort.Width / 2 - TxBaixo.Width / 2);
            PosOverFinal.Y = (GraphicsViewPort.Height / 2 - (TxTopo.Height + TxBaixo.Height) / 2 + TxTopo.Height - OFFSET_POS_FINAL + OFFSET_DESLOCAMENTO);

            PosGameInicial.X = (GraphicsViewPort.Width / 2 - TxTopo.Width / 2);
            PosGameInicial.Y = -TxTopo.Height + OFFSET_DESLOCAMENTO;

            PosOverInicial.X = (GraphicsViewPort.Width / 2 - TxBaixo.Width / 2);
            PosOverInicial.Y = GraphicsViewPort.Height;

            PosGameJunto.X = PosGameFinal.X;
            PosGameJunto.Y = PosGameFinal.Y + OFFSET_POS_JUNTOS;

            PosOverJunto.X = PosOverFinal.X;
            PosOverJunto.Y = PosOverFinal.Y - OFFSET_POS_JUNTOS;
        }

        void GameOver_OnFimSaida()
        {
            // A new thread is created on every entry and only started when the separating
            // animation ends; the ranking check returns at once, so there is nothing to stop.
        }
        void GameOver_OnIniciarEntrada()
        {
            // A fresh thread is prepared on each entry but only started when the images reach
            // their resting place in OnUpdate.
            ThreadRanking = new Thread(ObjRanking.VerificaRankOnline_BlockMania);
            ObjRanking.InicializaVariaveis();

            CalcPosicoes();
            SomPool.TocarSomGameOver();


            PosTopo.X = PosGameInicial.X;
            PosTopo.Y = PosGameInicial.Y;

            PosBaixo.X = PosOverInicial.X;
            PosBaixo.Y = PosOverInicial.Y;

            EstadoGameOver = eEstadosGameOver.Juntando;
            TempoPassado = 0;

            // Keeps at most MAX_MOTIVOS reasons. Every reason after the first is stored with a
            // leading newline, so the joined string measures as a multi-line block that can be
            // centered on POS_CENTRAL_TEXTO.
            String strToRende = "";
            // The text starts fully transparent and only becomes visible through the fade in the
            // Parado state.
            CorFade = new Color(Color.White, 0f);
            LstTexto = new List<string>();
            for (int n = 0; n < MAX_MOTIVOS && n < Mundo.ListMotivosGameOver.Count; n++)
            {
                if (strToRende == "")
                {
                    strToRende += Mundo.ListMotivosGameOver[n].Motivo;
                    LstTexto.Add(Mundo.ListMotivosGameOver[n].Motivo);
                }
                else
                {
                    strToRende += "\n" + Mundo.ListMotivosGameOver[n].Motivo;
                    LstTexto.Add("\n" + Mundo.ListMotivosGameOver[n].Motivo);
                }
            }
            PosInicioTexto = CityRain.CentralizaEmPonto(FtMotivos.MeasureString(strToRende), POS_CENTRAL_TEXTO);
            
            // With no Origem the entry fade is recorded as coming from Playing, and otherwise from
            // FimMissao.
            if (Origem == null)
            {
                TelaFadeEntrada.SalvaEstadoParaTx(GameStates.GameOver, GameStates.Playing);
            }
            else
            {
                TelaFadeEntrada.SalvaEstadoParaTx(GameStates.GameOver, GameStates.FimMissao);
            }
            // With Saida cleared, an exit needs no fade unless the exit branch sets one again.
            Saida = null;
        }
        protected override void OnUpdate(GameTime gameTime)
        {
            // The elapsed time builds up across frames and is reset only when the state changes.
            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
            ObjRanking.Update(gameTime);

            if (EstadoGameOver == eEstadosGameOver.Juntando)
            {
                // A linear move from the start toward the joined Y, clamped so it stops there.
                // With the example positions, 300 ms gives -200 + 300 * 407 / 600, which is about
                // 3.5, stored as 3.
                PosTopo.Y = (int)MathHelper.Clamp(PosGameInicial.Y + TempoPassado * (PosGameJunto.Y - PosGameInicial.Y) / TEMPO_JUNTAR, PosGameInicial.Y, PosGameJunto.Y);
                PosBaixo.Y = (int)MathHelper.Clamp(PosOverInicial.Y - TempoPassado * (PosOverInicial.Y - PosOverJunto.Y) / TEMPO_JUNTAR, PosOverJunto.Y, PosOverInicial.Y);

                // TempoPassado may pass 600 by up to one frame before the switch, and the clamp
                // hides that overshoot.
                if (TempoPassado > TEMPO_JUNTAR)
                {
                    EstadoGameOver = eEstadosGameOver.Separando;
                    TempoPassado = 0;
                }
            }
            else if(EstadoGameOver == eEstadosGameOver.Separando)
            {
                // Moves back out from the joined Y to the final Y in 50 ms, which gives a small
                // bounce once the images meet.
                PosTopo.Y = (int)MathHelper.Clamp(PosGameJunto.Y - TempoPassado * (PosGameJunto.Y - PosGameFinal.Y) / TEMPO_SEPARAR, PosGameFinal.Y, PosGameJunto.Y);
                PosBaixo.Y = (int)MathHelper.Clamp(PosOverJunto.Y + TempoPassado * (PosOverFinal.Y - PosOverJunto.Y) / TEMPO_SEPARAR, PosOverJunto.Y, PosOverFinal.Y);

                if (TempoPassado > TEMPO_SEPARAR)
                {
                    TempoPassado = 0;
                    EstadoGameOver = eEstadosGameOver.Parado;

                    // The ranking check starts only once, at the move into Parado, because Parado
                    // never changes state again.
                    ThreadRanking.Start();
                }
            }
            else if (EstadoGameOver == eEstadosGameOver.Parado)
            {
                // The alpha comes from TempoPassado measured against TEMPO_FADE, so the text fades
                // in over about one second.
                CorFade = new Color(Color.White, CityRain.RegraDe3(TEMPO_FADE, 1f, TempoPassado));
            }
            // Checked in every state, so a key press skips any remaining animation.
            if (InputPool.AcaoConfirma(false) || InputPool.AcaoCancelar(false))
            {
                ObjRanking.ResRankOnline = -1;
                // A cenPadrao goes to the quick-play report with a fade. BlockMania goes to the
                // main menu and any other scenario goes to the campaign menu, both with no fade.
                if (Mundo.CenarioAtual is cenPadrao)
                {
                    TelaFadeSaida.SalvaEstadoParaTx(GameStates.QuickPlayReport, EstadoJogo);
                    Saida = TelaFadeSaida;
                    Sair(TelaPool.QuickPlayReport);
                }
                else if (Mundo.CenarioAtual is BlockMania)
                {
                    Saida = null;
                    Sair(TelaPool.MainMenu);
                }
                else
                {
                    Saida = null;
                    Sair(TelaPool.CampaignMenu);
                }
            }
        }

        protected override void OnDraw()
        {
            base.OnDraw();
            this.DesenhaFundo();

            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            SprBatch.Draw(TxTopo, Vp.Trans(PosTopo.X, PosTopo.Y), Color.White);
            SprBatch.Draw(TxBaixo, Vp.Trans(PosBaixo.X, PosBaixo.Y), Color.White);

            // The shadow alpha is half of the text alpha, so the shadow fades in together with the
            // text.
            Color CorShadow = new Color(Color.Black, CityRain.RegraDe3(255f, 0.5f, CorFade.A));
            Vp.SalvarEstado();
            // The shadow is drawn 2 px down and right, then the saved viewport is restored before
            // the real text is drawn on top.
            Vp.X += 2;
            Vp.Y += 2;
            this.DesenhaTextos(CorShadow);
            Vp.RecuperarEstado();
            this.DesenhaTextos(CorFade);
            SprBatch.End();
            // The viewport is moved to POS_RANK_ONLINE so the ranking draws relative to that
            // point, and the saved state is restored afterwards.
            Vp.SalvarEstado();
            Vp.X = (int)POS_RANK_ONLINE.X;
            Vp.Y = (int)POS_RANK_ONLINE.Y;
            this.ObjRanking.Draw();
            Vp.RecuperarEstado();
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            SprBatch.End();
        }

        /// <summary>
        /// Centers each reason on its own line across the screen, starting at the block's Y. It
        /// then moves down by half of that item's measured height. The leading newline on later
        /// items pushes their glyphs down one line inside the same draw.
        /// </summary>
        private void DesenhaTextos(Color cor)
        {
            var posAux = PosInicioTexto;
            foreach (var item in LstTexto)
            {
                posAux.X = CityRain.CentralizaSpriteEmX(FtMotivos.MeasureString(item).X);
                SprBatch.DrawString(FtMotivos, item, Vp.Trans(posAux), cor);
                posAux.Y = posAux.Y + (FtMotivos.MeasureString(item).Y / 2);
            }
            
        }
    }
}
