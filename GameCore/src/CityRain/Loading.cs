/*
 * Runs the loading screen. The dirty city image is swept over the clean one by the FadeTrans
 * shader, driven by LargTrans, while a looping animation plays in the centre. When LargTrans
 * passes 1 and TerminouLoading is set, the animation gives way to a fading "Press start to
 * continue" prompt, and OnUpdate records the first gamepad that presses A or Start.
 * AtualizaProfiles then maps the signed-in gamertag, or "Player", to a saved profile before
 * SairComGameTag moves to the main menu.
 */
using System;
using GameLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace CityRain
{
    class Loading : TelaCityRain
    {
        #region Variable

        /// <summary>
        /// Drawn on top of TxCidadeLimpa through FadeTrans, so the shader decides how much of the
        /// clean city shows through.
        /// </summary>
        private Texture2D TxCidadeSuja;
        private Texture2D TxCidadeLimpa;
        private Effect FadeTrans;

        internal PeldaDor.Animacao.Animacao AnLoading;

        /// <summary>
        /// Starts at -LARG_FADE (-0.3) and only grows. The prompt phase starts once it exceeds 1,
        /// and OnDraw hands it to the shader as the lower edge of a band 0.3 wide.
        /// </summary>
        private float LargTrans;
        private const int FRAMES_LOADING_ANIM = 4;
        private const int TEMPO_LOADING_ANIM = 500;
        /// <summary>
        /// Tempo em miliseg para fazer a transição
        /// </summary>
        private const int TEMPO_TRANS = 20000;
        /// <summary>
        /// The shader also receives its reciprocal, 1 / 0.3 ≈ 3.33, so this must never be zero.
        /// </summary>
        private const float LARG_FADE = 0.3f;
       
        /// <summary>
        /// Top-left corner of the animation, centred on a 1024x720 layout.
        /// </summary>
        internal int LoadingX;
        internal int LoadingY;

        #endregion

        #region Construtor

        internal Loading(CityRain game) : base(game)
        {
            TxCidadeSuja = Content.Load<Texture2D>(
                                            "Contents\\Textures\\Loading\\CidadeSuja");
            TxCidadeLimpa = Content.Load<Texture2D>(
                                            "Contents\\Textures\\Loading\\CidadeLimpa");
            FadeTrans = Content.Load<Effect>("Contents\\Effects\\FadeTrans");

            #region Criação da Animação

            // Seven slots play the four strip frames as 0,1,2,3,2,1,0. Slots 4-6 reuse the objects
            // of slots 2, 1 and 0 rather than copies. Because slot 6 is the same object as slot 0,
            // the 250 ms set on slot 0 applies at both ends of the cycle, while every other frame
            // lasts 500 ms.
            PeldaDor.Animacao.Frame[] Frames = new PeldaDor.Animacao.Frame[7];

            Texture2D TxAnim = 
                Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Loading\\LoadingAnim"));
            // The sprite is a horizontal strip of FRAMES_LOADING_ANIM equal frames. For example, a
            // 400 px wide strip gives 100 px frames, and frame 2 starts at x = 200.
            int LargFrame = TxAnim.Width / FRAMES_LOADING_ANIM;
            Vector2 TamFrame = new Vector2(LargFrame, TxAnim.Height);
            Frames[0] = CriaFrameLoading(LargFrame, TamFrame, 0);
            Frames[0].TempoFrame = new TimeSpan(0, 0, 0, 0, 250);
            Frames[1] = CriaFrameLoading(LargFrame, TamFrame, 1);
            Frames[2] = CriaFrameLoading(LargFrame, TamFrame, 2);
            Frames[3] = CriaFrameLoading(LargFrame, TamFrame, 3);
            Frames[4] = Frames[2];
            Frames[5] = Frames[1];
            Frames[6] = Frames[0];
            AnLoading = new PeldaDor.Animacao.Animacao(Frames, TxAnim);

            LargTrans = -LARG_FADE;

            // Equals 360 minus the texture height, so the frame's top sits one frame height above
            // the vertical centre. For example, a height of 64 gives LoadingY = 296.
            LoadingY = (720 - AnLoading.Textura.Height * 2) / 2;
            LoadingX = (1024 - LargFrame) / 2;
            #endregion

            // Opaque at construction; each entry resets it to transparent in
            // Loading_OnIniciarEntrada.
            CorAlphaFade = new Color(255, 255, 255);

            #region Texto de continuar

            FtPressAnyKey = Content.Load<SpriteFont>("Contents\\Fonts\\NomeJogador");
            TamTexto = new Vector2();
            TamTexto = FtPressAnyKey.MeasureString(Texto);
            PosTexto = new Vector2();
            // Centres the measured prompt text on the 1024x720 layout.
            PosTexto.X = (1024 - TamTexto.X) / 2;
            PosTexto.Y = (720 - TamTexto.Y) / 2;
            #endregion

            OnIniciarEntrada += new PeldaDor.Tela.OnEvento(Loading_OnIniciarEntrada);
        }

        /// <summary>
        /// Runs every time the screen starts entering, so the prompt fades in from zero again on
        /// each visit.
        /// </summary>
        void Loading_OnIniciarEntrada()
        {
            CorAlphaFade = new Color(Color.White, 0);
            TempoPassado = 0;

        }

        #region funções auxiliares

        /// <summary>
        /// Builds the frame for column idx of the strip, with the default 500 ms duration.
        /// </summary>
        private static PeldaDor.Animacao.Frame CriaFrameLoading(int largFrame, Vector2 tamanho, int idx)
        {
            return new PeldaDor.Animacao.Frame() 
            {
                Tamanho = tamanho,
                Posicao = new Vector2(largFrame * idx, 0),
                TempoFrame = new TimeSpan(0, 0, 0, 0, TEMPO_LOADING_ANIM)
            };
        }

        #endregion
        #endregion


        /// <summary>
        /// The animation and LargTrans advance on every update. The fade timer and the gamepad scan
        /// only run once the sweep is past 1 and loading has finished.
        /// </summary>
        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);
            AnLoading.UpdateAnimacao(gameTime.ElapsedGameTime);

            // The increment comes from the 20000 ms duration, the 1.3 span from -0.3 to 1, and
            // this frame's elapsed milliseconds. Nothing clamps the value, so once it is past 1
            // the prompt condition stays true.
            LargTrans += CityRain.RegraDe3(TEMPO_TRANS,
                                  1 + LARG_FADE, 
                                  gameTime.ElapsedGameTime.Milliseconds);
            //Captura Start ou 'A' quando terminar o loading
            if (LargTrans > 1 && TerminouLoading)
            {
                // Counts only the time spent in the prompt phase; this count drives the prompt's
                // alpha.
                TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
                CorAlphaFade = new Color(Color.White,
                    CityRain.RegraDe3(TEMPO_ALPHA_FADE, 1, TempoPassado));
                // Pads are polled in order One to Four, and the break keeps the first one pressing
                // A or Start. That pad becomes both IdxPlayer and the input handler's controller
                // index. This method does not leave the screen.
                for (var i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    GamePadButtons gbuts = GamePad.GetState(i).Buttons;
                    if (gbuts.A == ButtonState.Pressed ||
                        gbuts.Start == ButtonState.Pressed)
                    {
                        IdxPlayer = i;
                        InputHandler.IndiceControle = IdxPlayer;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the profile first, so the main menu opens with ProfileAtual already set.
        /// </summary>
        internal void SairComGameTag()
        {
            AtualizaProfiles();
            Sair(TelaPool.MainMenu);
        }

        /// <summary>
        /// Picks the profile named after the signed-in gamertag, or "Player" when GamePlayer is
        /// null. The first profile with an equal name becomes current and UltimoSlot points at it.
        /// With no match, a new profile is appended; with three existing profiles it lands at index
        /// 3, which becomes UltimoSlot. Both paths save before returning.
        /// </summary>
        internal void AtualizaProfiles()
        {
            string Nome;
            if (GamePlayer == null)
                Nome = "Player";
            else
                Nome = GamePlayer.Gamertag;

            for (int i = 0; i < GameCore.Memoria.Jogo.LstProfiles.Count; i++)
            {
                if (GameCore.Memoria.Jogo.LstProfiles[i].Nome == Nome)
                {
                    GameCore.Memoria.Jogo.UltimoSlot = i;
                    GameCore.Memoria.ProfileAtual =
                        GameCore.Memoria.Jogo.LstProfiles[i];
                    GameCore.Memoria.SaveInfo();
                    return;
                }
            }

            InfoProfile Profile;
            Profile = InfoProfile.CreateNew();
            Profile.Nome = Nome;
            GameCore.Memoria.Jogo.LstProfiles.Add(Profile);
            GameCore.Memoria.Jogo.UltimoSlot =
                GameCore.Memoria.Jogo.LstProfiles.Count - 1;
            GameCore.Memoria.ProfileAtual = Profile;
            GameCore.Memoria.SaveInfo();
            return;
        }
        #region Draw

        /// <summary>
        /// The city sweep is drawn only in the Normal state. The prompt or the animation is drawn
        /// in every state.
        /// </summary>
        protected override void OnDraw()
        {
            if (Estado == PeldaDor.Tela.EstadoTela.Normal)
            {
                // Blend mode None makes the clean city fully replace whatever was underneath.
                SprBatch.Begin(
                    SpriteBlendMode.None,
                    SpriteSortMode.Deferred,
                    SaveStateMode.None);
                SprBatch.Draw(TxCidadeLimpa, Vp.Trans(Vector2.Zero), Color.White);
                SprBatch.End();
                // Immediate sorting sends the sprite to the device while the effect pass is
                // active. Deferred would hold it until End, after the pass had ended.
                SprBatch.Begin(
                    SpriteBlendMode.AlphaBlend,
                    SpriteSortMode.Immediate,
                    SaveStateMode.None);
                FadeTrans.Begin();
                #region Setando Paramentros do Shader
                // LargTrans and LargTrans + 0.3 bound the fade band. For example, at 0.5 the band
                // runs from 0.5 to 0.8.
                FadeTrans.Parameters["LargTrans"].SetValue(LargTrans);
                FadeTrans.Parameters["LargFade"].SetValue(LargTrans + LARG_FADE);
                FadeTrans.Parameters["LargIncr"].SetValue(LARG_FADE);
                FadeTrans.Parameters["LargIncrSobreUm"].SetValue(1 / LARG_FADE);
                #endregion
                FadeTrans.CurrentTechnique.Passes[0].Begin();
                SprBatch.Draw(TxCidadeSuja, Vp.Trans(Vector2.Zero), Color.White);
                FadeTrans.CurrentTechnique.Passes[0].End();
                FadeTrans.End();
                SprBatch.End();
            }
            SprBatch.Begin(
                    SpriteBlendMode.AlphaBlend,
                    SpriteSortMode.Deferred,
                    SaveStateMode.None);
            if (LargTrans > 1 && TerminouLoading)
            {
                //Desenha o texto 'Press Start'
                Vp.SalvarEstado();
                Vp.X += 2;
                Vp.Y += 2;
                SprBatch.DrawString(FtPressAnyKey, Texto,
                    Vp.Trans(PosTexto), new Color(Color.Gray, CorAlphaFade.A));
                Vp.RecuperarEstado();
                SprBatch.DrawString(FtPressAnyKey, Texto,
                    Vp.Trans(PosTexto), CorAlphaFade);
            }
            else
            {
                // RectAtual selects the current frame's column within the strip texture.
                SprBatch.Draw(AnLoading.Textura, Vp.Trans(LoadingX, LoadingY),
                              AnLoading.RectAtual(), Color.White);
            }

            SprBatch.End();
        }

        #endregion
        #region Texto
        private SpriteFont FtPressAnyKey;
        private const string Texto = "Press start to continue";
        private Vector2 TamTexto;
        private Vector2 PosTexto;
        /// <summary>
        /// Length in milliseconds of the prompt's fade-in.
        /// </summary>
        private const int TEMPO_ALPHA_FADE = 1000;
        private Color CorAlphaFade;

        private int TempoPassado;
        #endregion
    }
}
