/*
 * Runs the end-of-level screen: a banner that pops in by growing past full size and settling back,
 * four fireworks, and the level time beneath the banner. Each entry resets the pop-in state,
 * re-rolls the fireworks and re-arms the final music through OnIniciarEntrada. OnUpdate advances
 * the fireworks and the three-stage scale, leaves for the campaign menu on confirm and starts the
 * final music once. OnDraw paints the playing field, then the menu, fireworks, scaled banner and
 * shadowed time text in one sprite batch.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using GameCore;
using PeldaDor.Animacao;

namespace CityRain
{
    class LevelComplete : TelaCityRain
    {
        /// <summary>
        /// Must match the number of templates in AnFogos, since CriarNovosFogos uses
        /// ran.Next(NUM_TIPOS_FOGOS) as the index into it.
        /// </summary>
        const int NUM_TIPOS_FOGOS = 3;
        const int TMP_COMPLETE_SCALE = 200;
        const int TMP_COMPLETE_SCALE_VOLTA = 100;
        const int DURACAO_FOGO = 1500;
        /// <summary>
        /// Also the number of slots PegaPosicao has real positions for; any index past 3 would get
        /// the zero vector.
        /// </summary>
        const int MAX_FOGOS_SIMULTANEOS = 4;

        static readonly Vector2 POS_CENTRO_COMPLETE = new Vector2(512, 310);
        enum eAnimScale { Crescendo, VoltaUmPouco, Normal };

        int PassadoTempo;
        float ImagemRatio;
        eAnimScale EstadoAnim;
        AnimacaoFixa[] AnFogos;
        Animacao AnLevelComplete;
        SpriteFont FtTempo;
        bool MusicaFinalTocada;

        /// <summary>
        /// Being a struct, list elements come back as copies, so changes must be written back with
        /// LstFogos[i] = af, as CriarNovosFogos does.
        /// </summary>
        struct AnimFogos
        {
            internal AnimacaoFixa anim;
            internal Vector2 Pos;
            internal bool Vazio() { return anim == null; }
        }

        List<AnimFogos> LstFogos = new List<AnimFogos>();

        internal LevelComplete(CityRain game) : base(game)
        {
            EstadoJogo = GameStates.LevelComplete;

            Texture2D textura = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("gameWin"));
            // The banner texture holds two equal halves side by side; the three frames show the
            // left half for 1 s, the right half for 0.5 s, then the left half again for 3 s.
            PeldaDor.Animacao.Frame[] frames = new PeldaDor.Animacao.Frame[3];

            frames[0].Posicao = new Vector2(0, 0);
            frames[0].Tamanho = new Vector2(textura.Width / 2, textura.Height);
            frames[0].TempoFrame = new TimeSpan(0, 0, 1);

            frames[1].Posicao = new Vector2(textura.Width / 2, 0);
            frames[1].Tamanho = new Vector2(textura.Width / 2, textura.Height);
            frames[1].TempoFrame = new TimeSpan(0, 0, 0, 0, 500);

            frames[2] = frames[0];
            frames[2].TempoFrame = new TimeSpan(0, 0, 3);

            AnLevelComplete = new PeldaDor.Animacao.Animacao(frames, textura);

            AnFogos = new AnimacaoFixa[NUM_TIPOS_FOGOS];
            AnFogos[0] = new AnimacaoFixa(10, 3, 50, Content.Load<Texture2D>(@"Contents\Textures\FOGOS"));
            AnFogos[1] = new AnimacaoFixa(10, 3, 50, Content.Load<Texture2D>(@"Contents\Textures\FOGOS2"));
            AnFogos[2] = new AnimacaoFixa(10, 3, 50, Content.Load<Texture2D>(@"Contents\Textures\FOGOS3"));

            FtTempo = Content.Load<SpriteFont>(@"Contents\Fonts\LevelCompleteTempo");

            OnIniciarEntrada += new PeldaDor.Tela.OnEvento(LevelComplete_OnIniciarEntrada);
            OnFimSaida += new PeldaDor.Tela.OnEvento(LevelComplete_OnFimSaida);
        }

        void LevelComplete_OnIniciarEntrada()
        {
            CriarNovosFogos();
            TelaObjetivo = CityRain.circFundos.eTela.noite;
            Saida = null;
            ImagemRatio = 0f;
            EstadoAnim = eAnimScale.Crescendo;
            PassadoTempo = 0;
            AnLevelComplete.Zerar();
            MusicaFinalTocada = false;
        }

        void LevelComplete_OnFimSaida()
        {
            TelaObjetivo = CityRain.circFundos.eTela.nenhuma;
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            AtualizarFogos(gameTime);

            // Stages run in order Crescendo, VoltaUmPouco, Normal. Each transient stage computes
            // the ratio from the time before adding this frame's milliseconds, so with 16 ms
            // frames Crescendo sees 0, 16, …, 192, 208 and switches on the frame that sees 208,
            // resetting the counter.
            switch (EstadoAnim)
            {
                case eAnimScale.Crescendo:
                    ImagemRatio = CityRain.RegraDe3(TMP_COMPLETE_SCALE, 1.2f, PassadoTempo);
                    // ElapsedGameTime.Milliseconds is only the millisecond component of the
                    // TimeSpan (0–999), so whole seconds in one frame's elapsed time are not
                    // added.
                    if (PassadoTempo < TMP_COMPLETE_SCALE)
                        PassadoTempo += gameTime.ElapsedGameTime.Milliseconds;
                    else
                    {
                        EstadoAnim = eAnimScale.VoltaUmPouco;
                        PassadoTempo = 0;
                    }
                    break;
                case eAnimScale.VoltaUmPouco:
                    ImagemRatio = 1.2f - CityRain.RegraDe3(TMP_COMPLETE_SCALE_VOLTA, 0.2f, PassadoTempo);
                    if (PassadoTempo < TMP_COMPLETE_SCALE_VOLTA)
                        PassadoTempo += gameTime.ElapsedGameTime.Milliseconds;
                    else
                    {
                        EstadoAnim = eAnimScale.Normal;
                        PassadoTempo = 0;
                    }
                    break;
                case eAnimScale.Normal:
                    // Only in the Normal stage does the banner's own frame animation advance, and
                    // the ratio is pinned at exactly 1.
                    AnLevelComplete.UpdateAnimacao(gameTime.ElapsedGameTime);
                    ImagemRatio = 1f;
                    break;
            }

            if (InputPool.AcaoConfirma(false))
                Sair(TelaPool.CampaignMenu);

            //final music!
            if (!MusicaFinalTocada && ((GameCore.Mundo.CenarioAtual is Level20) || (GameCore.Mundo.CenarioAtual is cenPadrao)))
            {
                // The flag, reset on each entry, keeps the final music from restarting on every
                // later update of the same visit; it fires only when the current scenario is
                // Level20 or cenPadrao.
                MusicaFinalTocada = true;
                Sound.StopSong();
                SomPool.Play("finalMusic");
            }

        }

        void CriarNovosFogos()
        {
            Random ran = new Random();

            for (int i = 0; i < MAX_FOGOS_SIMULTANEOS; i++)
            {
                if (i >= LstFogos.Count)
                    LstFogos.Add(new AnimFogos());
                AnimFogos af = LstFogos[i];

                af.anim = (AnimacaoFixa)AnFogos[ran.Next(NUM_TIPOS_FOGOS)].Clone();
                af.Pos = PegaPosicao(i);
                // Pre-advances the clone by 0–1499 ms so the fireworks start at different points
                // of their cycle.
                af.anim.UpdateAnimacao(new TimeSpan(0, 0, 0, 0, ran.Next(DURACAO_FOGO)));
                LstFogos[i] = af;
            }
        }

        private Vector2 PegaPosicao(int idx)
        {
            switch (idx)
            {
                case 0: return new Vector2(87, 170);
                case 1: return new Vector2(226, 107);
                case 2: return new Vector2(700, 123);
                case 3: return new Vector2(898, 207);
                default: return new Vector2();
            }
        }

        /// <summary>
        /// Works through the struct copy because anim is a reference, so the call advances the
        /// animation stored in the list.
        /// </summary>
        void AtualizarFogos(GameTime gt)
        {
            for (int i = 0; i < LstFogos.Count; i++)
                LstFogos[i].anim.UpdateAnimacao(gt.ElapsedGameTime);
        }

        protected override void OnDraw()
        {
            base.OnDraw();

            Viewport vp = VpPadrao;
            vp.X = 0;
            vp.Y = 0;

            

            DrawPlaying(vp);
            if (GravandoTela)
                GraphicsViewPort = vp;

            SprBatch.Begin(SpriteBlendMode.AlphaBlend);

            DesenhaMenu();
            DesenhaFogos();

            Vector2 posImagem = new Vector2();
            posImagem.X = AnLevelComplete.RectAtual().Width * ImagemRatio;
            posImagem.Y = AnLevelComplete.RectAtual().Height * ImagemRatio;
            // posImagem first holds the scaled banner size; CentralizaEmPonto turns it into a draw
            // position around POS_CENTRO_COMPLETE.
            posImagem = CityRain.CentralizaEmPonto(posImagem, POS_CENTRO_COMPLETE);

            SprBatch.Draw(AnLevelComplete.Textura, posImagem, AnLevelComplete.RectAtual(), Color.White, 0, Vector2.Zero, ImagemRatio, SpriteEffects.None, 0);

            // Uses the unscaled frame height, so the text offset does not follow ImagemRatio.
            posImagem.Y += AnLevelComplete.RectAtual().Height;
            string s = GameCore.Mundo.Textos.GetString(GameCore.eStrings.YourTime) + " " + CityRain.tsToString(GameCore.Mundo.tempoCenario);
            posImagem.X = CityRain.CentralizaSpriteEmX(FtTempo.MeasureString(s).X);
            // Draws the text twice: a grey copy shifted 2 px right and down as a shadow, then the
            // white text at the original spot.
            posImagem.X += 2; posImagem.Y += 2;
            SprBatch.DrawString(FtTempo, s, posImagem, new Color(110, 110, 110));
            posImagem.X -= 2; posImagem.Y -= 2;
            SprBatch.DrawString(FtTempo, s, posImagem, Color.White);

            SprBatch.End();
        }

        void DesenhaFogos()
        {
            foreach (AnimFogos af in LstFogos)
                SprBatch.Draw(af.anim.Textura, af.Pos, af.anim.RectAtual(), Color.White);
        }
    }
}
