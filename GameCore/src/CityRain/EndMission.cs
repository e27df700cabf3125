/*
 * Shows the end-of-mission banner over the game scene, with the failed pictures when the current
 * mission failed and the complete pictures otherwise. EstadoEndMission runs three phases timed by
 * TempoPassado in milliseconds: Entrando grows the image and slides the text in from the right,
 * Parado waits for the confirm input, and Saindo slides both off screen. Once the exit slide ends,
 * a completed mission with the Ganha_Jogo reward stores its time, unlocks the next level and
 * starts the ranking thread built on entry. The mission's result decides which screen Sair moves
 * to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using GameCore;
using System.Threading;

namespace CityRain
{
    class EndMission : TelaCityRain
    {
        #region Constantes
        /// <summary>
        /// Times in milliseconds, checked against TempoPassado: 500 to grow the image and slide the
        /// text, 50 to settle the scale, 500 to slide out.
        /// </summary>
        private const int TEMPO_TEXTO_CENTRO = 500;
        private const int TEMPO_IMAGEM_GRANDE = 500;
        private const int TEMPO_IMAGEM_ESTAVEL = 50;
        private const int TEMPO_SAIR_TELA = 500;
        private const int OFFSETY_TEXTO = 30;

        private const float ESCALA_MAX = 1.1f;
        private const float ESCALA_ESTAVEL = 1f;
        #endregion

        #region Variaveis
        
        private Texture2D TxCompleteTexto;
        private Texture2D TxCompleteImagem;
        private Texture2D TxFailedTexto;
        private Texture2D TxFailedImagem;
        
        private int PosImagemFinalX;
        private int PosTextoX;
        private int PosTextoFinalX;
        private int PosTextoY;
        private int PosImagemY;
        private int PosImagemFinalY;
        
        private int MovimentoY;
        private float Escala;
        private int TempoPassado;
        
        #region EndMission
        private enum eEstadosEndMission { Entrando, Parado, Saindo }
        private eEstadosEndMission EstadoEndMission;
        #endregion
        #endregion

        RankingEndGame ObjRanking;
        private Thread ThreadRanking;
        internal EndMission(CityRain game)
            : base(game)
        {
            EstadoJogo = GameStates.FimMissao;
            TxCompleteImagem = Content.Load<Texture2D>(Mundo.Textos.GetSprite("EndMission\\complete_imagem"));
            TxCompleteTexto = Content.Load<Texture2D>(Mundo.Textos.GetSprite("EndMission\\complete"));

            TxFailedImagem = Content.Load<Texture2D>(Mundo.Textos.GetSprite("EndMission\\failed_imagem"));
            TxFailedTexto = Content.Load<Texture2D>(Mundo.Textos.GetSprite("EndMission\\failed"));
            PosTextoX = GraphicsViewPort.Width;
            // Image and text are centred as a pair, with the text right after the image: a
            // 1280-wide viewport, a 200-wide image and a 400-wide text give image X 640 - 300 =
            // 340 and text X 540.
            PosTextoFinalX = (GraphicsViewPort.Width / 2) - ((TxCompleteImagem.Width + TxCompleteTexto.Width) / 2) + TxCompleteImagem.Width;
            PosImagemFinalX = (GraphicsViewPort.Width / 2) - ((TxCompleteImagem.Width + TxCompleteTexto.Width) / 2);

            PosTextoY = (GraphicsViewPort.Height / 2) - (TxCompleteTexto.Height / 2) + OFFSETY_TEXTO;
            PosImagemY = (GraphicsViewPort.Height / 2) - (TxCompleteImagem.Height / 2);
            // Lies above the top edge; it only lengthens the exit distance used in OnUpdate.
            PosImagemFinalY = -TxCompleteImagem.Width;
            EstadoEndMission = eEstadosEndMission.Entrando;
            ObjRanking = new RankingEndGame(game);

            // Added after the base constructor's OnFimSaida handler, so the base state switch runs
            // first.
            this.OnIniciarEntrada += new OnEvento(EndMission_OnIniciarEntrada);
            this.OnFimSaida += new OnEvento(EndMission_OnFimSaida);
        }

        void EndMission_OnIniciarEntrada()
        {
            // Rebuilt on each entry, since a Thread can be started only once; it is started only
            // when a game-winning mission completes.
            ThreadRanking = new Thread(ObjRanking.VerificaRankOnline_Campanha);
        }
        void EndMission_OnFimSaida()
        {
        }

        private void ResetarVariaveisEndMission()
        {
            TempoPassado = 0;
            Escala = 0;
            MovimentoY = 0;
            PosTextoX = GraphicsViewPort.Width;
            EstadoEndMission = eEstadosEndMission.Entrando;
        }
        protected override void OnUpdate(GameTime gameTime)
        {
            float acrescimo = 0;
            int desloc = 0;

            if (EstadoEndMission == eEstadosEndMission.Entrando)
            {
                // Grow: Escala = TempoPassado * 1.1 / 500, so 0.55 at 250 ms and 1.1 at 500 ms.
                if (Escala < ESCALA_MAX && TempoPassado <= TEMPO_TEXTO_CENTRO)
                {
                    Escala = MathHelper.Clamp((TempoPassado / (TEMPO_TEXTO_CENTRO / ESCALA_MAX)), 0, ESCALA_MAX);
                }
                else if (Escala > ESCALA_ESTAVEL)
                {
                    // Settle: the divisor is 50 / 0.1 = 500, so Escala is 1.05 at 525 ms and is
                    // clamped to 1.0 from 550 ms.
                    acrescimo = (TempoPassado - TEMPO_TEXTO_CENTRO) / (TEMPO_IMAGEM_ESTAVEL / (ESCALA_MAX - 1f));
                    Escala = MathHelper.Clamp((ESCALA_MAX - acrescimo), 1, ESCALA_MAX);
                }

                // The text covers W - PosTextoFinalX pixels over 500 ms: W 1280 and a resting X of
                // 700 give X 990 at 250 ms.
                desloc = (int)(TempoPassado / (TEMPO_TEXTO_CENTRO / ((float)GraphicsViewPort.Width - PosTextoFinalX)));
                PosTextoX = MathHelper.Clamp((GraphicsViewPort.Width - desloc), PosTextoFinalX, GraphicsViewPort.Width);

                if (TempoPassado >= TEMPO_TEXTO_CENTRO + TEMPO_IMAGEM_ESTAVEL)
                {
                    EstadoEndMission = eEstadosEndMission.Parado;
                }
            }
            else if (EstadoEndMission == eEstadosEndMission.Parado)
            {
                if (InputPool.AcaoConfirma(false))
                {
                    EstadoEndMission = eEstadosEndMission.Saindo;
                    // Restarts the clock for the exit slide.
                    TempoPassado = 0;
                }
            }
            else if (EstadoEndMission == eEstadosEndMission.Saindo)
            {
                if (TempoPassado <= TEMPO_SAIR_TELA)
                {
                    // Distance = H/2 + image height/2 - PosImagemFinalY; H 720 and a 200-pixel
                    // square image give 360 + 100 + 200 = 660, so MovimentoY is 330 at 250 ms.
                    MovimentoY = (int)(TempoPassado / (TEMPO_SAIR_TELA / ((GraphicsViewPort.Height / 2f) + (TxCompleteImagem.Height / 2f) - PosImagemFinalY)));
                }
                else if (Mundo.MissaoAtual.Recompensa.Contains(ePremiosMissao.Ganha_Jogo) && Mundo.MissaoAtual.EstadoMissao == eResMissao.Completou)
                {
                    // nroMissao is one-based: mission 3 keeps its times at index 2.
                    int nroLevel = Mundo.CenarioAtual.nroMissao-1;

                    // Taken by reference, so the edits below change the profile that SaveInfo
                    // writes.
                    List<long> TempoAtual = Memoria.ProfileAtual.TempoLevels[nroLevel];

                    // Keeps the best five in ascending order: 25 added to [10,20,30,40,50] goes in
                    // before 30, and the trim below drops the sixth. A time that is not below any
                    // kept one is not inserted. Each list must hold at least five entries.
                    for (int i = 0; i < 5; i++)
                    {
                        if (TempoAtual[i] > Mundo.tempoCenario.Ticks)
                        {
                            TempoAtual.Insert(i, Mundo.tempoCenario.Ticks);
                            break;
                        }
                    }

                    if (TempoAtual.Count > 5)
                    {
                        TempoAtual.RemoveAt(5);
                    }

                    ResetarVariaveisEndMission();
                    ResetarAnimacoes();
                    Mundo.MissaoAtual.finalizar();

                        
                    if (Mundo.CenarioAtual.GetType() != TelaCityRain.ULTIMO_LEVEL)
                    {
                        SomPool.TocarSomLevelComplete();
                    }

                    ThreadRanking.Start();
                    if (Mundo.CenarioAtual.GetType() == TelaCityRain.ULTIMO_LEVEL)
                    {
                        Sair(TelaPool.GameWin);
                    }
                    else
                    {
                        Sair(TelaPool.LevelComplete);
                        // Index nroMissao is the entry after the one whose times were just stored.
                        Memoria.ProfileAtual.FasesLiberadas[Mundo.CenarioAtual.nroMissao] = true;
                    }
                    Memoria.SaveInfo();
                }
                else
                {
                    ResetarVariaveisEndMission();
                    Mundo.MissaoAtual.finalizar();

                    // A failure on Level1 skips GameOver and falls through to the checks below.
                    if (Mundo.EstadoJogo == eEventoJogo.FalhouMissao && !(Mundo.CenarioAtual is Level1))
                    {
                        Sair(TelaPool.GameOver);
                        Memoria.SaveInfo();
                    }
                    else if (!VerificaNovaMissao())
                    {
                        // Reached only when VerificaNovaMissao returns false; when it returns
                        // true, no exit is requested and the reset above has already put the
                        // banner back into Entrando.
                        if (Mundo.OcorreuDesastre)
                        {
                            Sair(TelaPool.Terremoto);
                        }
                        else
                        {
                            // With no destination, the base OnFimSaida handler returns the game to
                            // Playing.
                            Sair(null);
                        }
                    }

                }

            }
            // Added after the phase logic, so on the frame Saindo starts, the clock already holds
            // that frame's time.
            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
        }
        protected override void OnDraw()
        {
            base.OnDraw();
            DrawPlaying(GraphicsViewPort);
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            DesenhaMenu();
            if (Mundo.MissaoAtual != null && Mundo.MissaoAtual.EstadoMissao == eResMissao.Fracassou)
            {
                if (EstadoEndMission == eEstadosEndMission.Entrando)
                {
                    // Centres the scaled image plus the text: Escala 0.5, a 200-wide image, a
                    // 400-wide text and a 1280 viewport give X = 640 - 250 = 390.
                    SprBatch.Draw(TxFailedImagem,
                           Vp.Trans((GraphicsViewPort.Width / 2) - ((Escala * TxCompleteImagem.Width + TxCompleteTexto.Width) / 2), (GraphicsViewPort.Height / 2) - (Escala * TxCompleteImagem.Height / 2)),
                           null,
                           Color.White,
                           0,
                           Vector2.Zero,
                           Escala,
                           SpriteEffects.None,
                           0);
                    SprBatch.Draw(TxFailedTexto, Vp.Trans(PosTextoX, (GraphicsViewPort.Height / 2) - (TxCompleteTexto.Height / 2) + OFFSETY_TEXTO), Color.White);
                }
                else
                {
                    // The failed banner leaves downward; the complete banner leaves upward.
                    SprBatch.Draw(TxFailedImagem, Vp.Trans(PosImagemFinalX, PosImagemY + MovimentoY), Color.White);
                    SprBatch.Draw(TxFailedTexto, Vp.Trans(PosTextoFinalX, PosTextoY + MovimentoY), Color.White);
                }
            }
            else
            {
                if (EstadoEndMission == eEstadosEndMission.Entrando)
                {
                    SprBatch.Draw(TxCompleteImagem,
                           Vp.Trans((GraphicsViewPort.Width / 2) - ((Escala * TxCompleteImagem.Width + TxCompleteTexto.Width) / 2), (GraphicsViewPort.Height / 2) - (Escala * TxCompleteImagem.Height / 2)),
                           null,
                           Color.White,
                           0,
                           Vector2.Zero,
                           Escala,
                           SpriteEffects.None,
                           0);
                    SprBatch.Draw(TxCompleteTexto, Vp.Trans(PosTextoX, (GraphicsViewPort.Height / 2) - (TxCompleteTexto.Height / 2) + OFFSETY_TEXTO), Color.White);
                }
                else
                {
                    SprBatch.Draw(TxCompleteImagem, Vp.Trans(PosImagemFinalX, PosImagemY - MovimentoY), Color.White);
                    SprBatch.Draw(TxCompleteTexto, Vp.Trans(PosTextoFinalX, PosTextoY - MovimentoY), Color.White);
                }

            }
            SprBatch.End();
        }
    }
}
