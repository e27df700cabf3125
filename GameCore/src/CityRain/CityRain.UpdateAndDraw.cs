/*
 * Runs the game class's loop for each frame. Update first checks storage and sign-in, then runs
 * marker animations, jumps and the background, handles the screenshot and fullscreen keys, and
 * finally calls the update routine for the current state. Draw clears the screen, draws the shared
 * background for most states, and hands off to InnerDraw. The state field is the switch that both
 * loops read. The sliding screen transition uses stateFila as the state to enter once it finishes,
 * and modEscond and modTrans give the direction of the slide and the fade. LoadCallback creates
 * the render target and loads the fonts and content in a fixed order. The remaining loaders pick
 * the texture sets for the borders and the play HUD.
 */
using System;
using Microsoft.Xna.Framework;

using GameCore;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using System.IO;

namespace CityRain
{
    partial class CityRain : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Textures sit at fixed indices, so the order of stores here is what callers rely on when
        /// looking up a border. The array is sized PECA_ALTURA, which has to be at least 42 for
        /// ret[41] to fit.
        /// </summary>
        private Texture2D[] LoadBordas()
        {
            Texture2D[] ret = new Texture2D[PECA_ALTURA];
			ret[0] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\residencian1");
            ret[1] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\comercion1");
            ret[2] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\indn1");
            ret[3] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\heolican1");
            ret[4] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\hidreletrican1");
            ret[5] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\nuclearn1");
            ret[6] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\E_solar_lv1");
            ret[7] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\E_termeletrica_lv1");
            ret[8] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\P_aterro_lv1");
            ret[9] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\escolan1");
            ret[10] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\hospitaln1");
            ret[11] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\policen1");
            ret[12] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\pracan1");
            ret[13] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\lixon1");

            ret[14] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_bank");
            ret[15] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_firedep");
            ret[16] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_recycle");
            ret[17] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_metro");
            // The slot is whatever value FRAMES_RIO holds, not a literal index.
            ret[FRAMES_RIO] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_biofuel");
            ret[20] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_filterfactory");
            ret[21] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_greenroof");
            ret[22] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_ong");
            ret[23] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_reflorestamento");
            ret[24] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_treeoflife");
            ret[25] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_tratamentoesgoto");
            ret[26] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_GuardaFlorestal");
            ret[27] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_Jardim");
			// One texture is loaded once and shared by slots 28 to 31.
			Texture2D j4 = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_Jardim4");
			ret[28] = j4;
			ret[29] = j4;
			ret[30] = j4;
			ret[31] = j4;
			ret[32] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_Safari");
			ret[34] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_CenEstat");
			ret[35] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_CenEngen");
			ret[37] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_CenUrban");
			ret[38] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_Estatua");
			ret[39] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_NuclearSilo");
			ret[40] = content.Load<Texture2D>("Contents\\Textures\\Bordas\\S_CenBuroc");
			ret[41] = content.Load<Texture2D>("Contents\\Textures\\Bane");
			
            return ret;
        }

        protected override void UnloadContent()
        {
            // The class loads through both its own content manager and base.Content, so both are
            // unloaded.
            this.content.Unload();
            this.Content.Unload();
        }

        internal void AlternaFullScreenJanela()
        {
            // While the toggle runs, state reads FullScreenToggle, which matches no update or draw
            // case. The previous state is restored afterwards, even when the exception path runs.
            GameStates tmp = state;
            state = GameStates.FullScreenToggle;
            try
            {
                this.graphics.ToggleFullScreen();
                CalcViewport();//seta vpPadrao de acordo com o monitor
            }
            catch (InvalidOperationException)
            {
                // If the toggle or CalcViewport throws InvalidOperationException, ToggleFullScreen
                // is called a second time and CalcViewport is not run again. The exception is not
                // rethrown.
                this.graphics.ToggleFullScreen();
            }


            state = tmp;
        }

        protected override void Update(GameTime gameTime)
        {
            // An error flag or an unplugged storage device clears the player's data through
            // TrouGameTag(null). This restarts the sign-in and storage sequence below.
            if (Memoria.Erro || (XboxContainer!=null && !XboxContainer.StorageDevice.IsConnected))
            {
                TrocouGameTag(null);
            }
            // The sequence runs only after a controller index is chosen and while the Guide is
            // closed, because Guide dialogs cannot be opened while it is visible.
            if (IdxPlayer != (PlayerIndex)(-1) && !Guide.IsVisible)
            {
                // Setting CancelouSignIn stops the sign-in prompt from opening again on every
                // frame while no gamer is present.
                if (GamePlayer == null && !CancelouSignIn)
                {
                    if (Gamer.SignedInGamers.Count > 0)
                    {
                        GamePlayer = Gamer.SignedInGamers[IdxPlayer];

                        if (GamePlayer == null)
                        {
                            CancelouSignIn = true;
                            // Opens a one-pane sign-in that does not require an online profile.
                            Guide.ShowSignIn(1, false);
                        }
                    }
                    else
                    {
                        CancelouSignIn = true;
                        Guide.ShowSignIn(1, false);
                    }

                }
                else if ((GamePlayer != null) && GamePlayer != Gamer.SignedInGamers[IdxPlayer])
                {
                    // A different gamer is now signed in at that index. Clearing GamePlayer lets
                    // the first branch pick them up on the next frame.
                    GamePlayer = null;
                }

                else
                {
                    // The gamer is refreshed. CancelouSignIn becomes true only if nobody is signed
                    // in at the index, which keeps the prompt from reopening.
                    GamePlayer = Gamer.SignedInGamers[IdxPlayer];  
                    CancelouSignIn = (GamePlayer == null);

                    if (GameCore.Memoria.Jogo == null && ResultStorage == null)
                    {
                        // Starts the asynchronous device selector once no game data is loaded. A
                        // non-null ResultStorage marks the request as pending, so a second
                        // selector cannot start.
                        ResultStorage = Guide.BeginShowStorageDeviceSelector(null, null);
                    }

                    else if (ResultStorage != null && ResultStorage.IsCompleted)
                    {
                        // Collects the selector's result once it completes. The device is null
                        // when none was chosen, and then nothing is opened.
                        StorageDevice sd = Guide.EndShowStorageDeviceSelector(ResultStorage);
                        if (sd != null && sd.IsConnected)
                        {
                            try
                            {
                                XboxContainer = sd.OpenContainer(NOME_CONTAINER);
                                // The save file is config.dat inside the container. A failure here
                                // sets Memoria.Erro, which makes the check at the top of Update
                                // call TrouGameTag(null) on the next frame.
                                GameCore.Memoria.ArqSalvo = Path.Combine(XboxContainer.Path, "config.dat");
                                GameCore.Memoria.Jogo = InfoJogo.CarregarInfoJogo(GameCore.Memoria.ArqSalvo);
                            }
                            catch (Exception exc)
                            {
                                exc.ToString();
                                GameCore.Memoria.Erro = true;
                            }
                            if (!GameCore.Memoria.Erro)
                            {
                                TelaPool.Loading.SairComGameTag();
                            }
                            else
                            {
                                if (XboxContainer != null)
                                    XboxContainer.Dispose();

                                GC.Collect();
                            }
                        }
                        // The pending request is cleared in every outcome, so a new selector opens
                        // on a later frame if Memoria.Jogo is still null.
                        ResultStorage = null;
                    }
                }
            

            }

            // While the window is inactive, the current mouse state is replaced with the previous
            // one. Comparisons between the two then see no movement or click.
            if (!IsActive)
                input.MouseState = input.PreviousMouseState;

            AnimacoesMarcadores(gameTime);
            SaltoPool.UpdatePulos(gameTime);

            updateFundo(gameTime);


            // The key code is the value of PASSO_X cast to Keys. TookScreen is only set here,
            // never cleared.
            if (input.VerificaTecla((Keys)PASSO_X, false))
                TookScreen = true;

            // A fullscreen press takes the whole frame, so no state update runs during that Update
            // call.
            if (InputPool.AcaoFullScreen())
            {
                // With a profile, the stored preference is flipped and saved as well.
                if (GameCore.Memoria.ProfileAtual != null)
                {
                    GameCore.Memoria.ProfileAtual.Fullscreen = !GameCore.Memoria.ProfileAtual.Fullscreen;
                    GameCore.Memoria.SaveInfo();
                }
                AlternaFullScreenJanela();
            }

            else
            {
                // Transition does nothing here, because InnerDraw does its work and moves it on.
                // States not listed, such as FirstTime and Dialog, get no update.
                switch (state)
                {
                    case GameStates.Dicas:							
                        TelaPool.DicasJogo.Update(gameTime);
                        break;
                    case GameStates.Buy:
                        // Buy and Playing receive the Milliseconds component of the elapsed time,
                        // not the total. A 16.7 ms frame gives 16, and a 1.2 s frame gives 200.
                        _updateBuy(gameTime.ElapsedGameTime.Milliseconds);
                        break;
                    case GameStates.Credits:
                        TelaPool.Creditos.Update(gameTime);
                        break;
                    case GameStates.FimMissao:
                        TelaPool.EndMission.Update(gameTime);
                        break;
                    case GameStates.Terremoto:
                        TelaPool.Terremoto.Update(gameTime);
                        break;

                    case GameStates.GameOver:
                        TelaPool.GameOver.Update(gameTime);
                        break;
                    case GameStates.HowTo:
                        TelaPool.HowToPlay.Update(gameTime);
                        break;
                    case GameStates.InicioMissao:
                        UpdateInicioMissao(gameTime);
                        break;
                    case GameStates.Menu:
                        TelaPool.MainMenu.Update(gameTime);
                        break;
                    case GameStates.Playing:
                        UpdatePlaying(gameTime, gameTime.ElapsedGameTime.Milliseconds);
                        break;
                    case GameStates.Statistics:
                        TelaPool.Statistics.Update(gameTime);
                        break;
                    case GameStates.Loading:
                        TelaPool.Loading.Update(gameTime);
                        break;
                    case GameStates.SelecionarCampanha:
                        TelaPool.CampaignMenu.Update(gameTime);
                        break;
                    case GameStates.Abertura:
                        _updateAbertura(gameTime);
                        break;
                    case GameStates.InfoMissao:
                        _updateInfoMissao();
                        break;
                    case GameStates.MenuInGame:
                        UpdateMenuInGame(gameTime);
                        break;
                    case GameStates.Options:
                        TelaPool.OptionsMenu.Update(gameTime);
                        break;
                    case GameStates.LevelComplete:
                        TelaPool.LevelComplete.Update(gameTime);
                        break;
                    case GameStates.Transition:
                        break;
                    case GameStates.TransPlayBuy:
                        _updateTransPlayBuy(gameTime);
                        break;
                    case GameStates.TransQuest:
                        _updateTransQuest(gameTime);
                        break;
                    case GameStates.Animacao:
                        _updateAnimacao(gameTime);
                        break;
                    case GameStates.MenuPlay:
                        TelaPool.PlayMenu.Update(gameTime);
                        break;
                    case GameStates.GameWin:
                        TelaPool.GameWin.Update(gameTime);
                        break;
                    case GameStates.QuickPlayConf:
                        TelaPool.QuickPlayConf.Update(gameTime);
                        break;
                    case GameStates.Profiles:
                        TelaPool.Profiles.Update(gameTime);
                        break;
                    case GameStates.QuickPlayReport:
                        TelaPool.QuickPlayReport.Update(gameTime);
                        break;
                    case GameStates.DemoFimXbox:
                        TelaPool.DemoFimXbox.Update(gameTime);
                        break;
                    case GameStates.IntroBriefing:
                        TelaPool.IntroBriefing.Update(gameTime);
                        break;
                    case GameStates.DemoPopUp:
                        TelaPool.DemoPopUp.Update(gameTime);
                        break;
                    case GameStates.BlockMania_LevelComplete:
                        TelaPool.Blockmania_LevelClear.Update(gameTime);
                        break;
                    case GameStates.BlockMania_HowToPlay:
                        TelaPool.Blockmania_HowToPlay.Update(gameTime);
                        break;
                }
            }

            base.Update(gameTime);
        }

        private void DesenhaX()
        {
            // This must run inside an open spriteBatch Begin/End pair, as it does in the Playing
            // case of InnerDraw. Each marker is placed at height ALTURA_BLOCO.
            if (Mundo.MostraX)
            {
                Vector2 pos;
                foreach (GameCore.mod p in Mundo.PosicoesMarcadores)
                {
                    pos = PosicaoConstr(p.ModX, p.ModY, ALTURA_BLOCO);

                    spriteBatch.Draw(txBordaTerra, pos, Color.White);
                }
            }
        }

        /// <summary>
        /// The Transition case is the only one that changes state.
        /// </summary>
        internal void InnerDraw(GameStates pState)
        {
            GameStates tmp = pState;
            switch (tmp)
            {
                case GameStates.Buy:
                    _drawBuy();
                    break;
                case GameStates.Credits:
                    TelaPool.Creditos.Draw();
                    break;
                case GameStates.FimMissao:
                    TelaPool.EndMission.Draw();
                    break;
                case GameStates.Terremoto:
                    TelaPool.Terremoto.Draw();
                    break;
                case GameStates.GameOver:
                    TelaPool.GameOver.Draw();
                    break;
                case GameStates.HowTo:
                    TelaPool.HowToPlay.Draw();
                    break;
                case GameStates.InicioMissao:
                    _drawInicioMissao();
                    break;
                case GameStates.Menu:
                    TelaPool.MainMenu.Draw();
                    break;
                case GameStates.Playing:
                    DrawPlaying(vpPadrao);
                    // The menu at full alpha, 255, and the markers are drawn in a separate batch
                    // on top of the play scene.
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                    DesenhaMenu(255);
                    DesenhaX();
                    spriteBatch.End();
                    break;
                case GameStates.Statistics:
                    TelaPool.Statistics.Draw();
                    break;
                case GameStates.Transition:
                    // Renders the play scene into renderTarget and switches back to the back
                    // buffer. vpPadrao is reapplied because changing the render target resets the
                    // viewport.
                    GraphicsDevice gd = graphics.GraphicsDevice;
                    gd.SetRenderTarget(0, renderTarget);
                    gd.Clear(Color.TransparentWhite);
                    DrawPlaying(vpPadrao);
                    gd.SetRenderTarget(0, null);
                    base.GraphicsDevice.Viewport = vpPadrao;
                    // The render target uses DiscardContents, so the snapshot is taken right away.
                    // render keeps this texture after the frame.
                    render = renderTarget.GetTexture();
                    gd.ClearViewport(corFundo);
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    spriteBatch.Draw(render, Vector2.Zero, Color.White);
                    DesenhaMenu(255);
                    spriteBatch.End();
                    // This state lasts exactly one frame and then enters the queued stateFila.
                    state = stateFila;
                    break;
                case GameStates.Loading:
                    TelaPool.Loading.Draw();
                    break;
                case GameStates.SelecionarCampanha:
                    TelaPool.CampaignMenu.Draw();
                    break;
                case GameStates.Abertura:
                    _drawAbertura();
                    break;
                case GameStates.InfoMissao:
                    _drawInfoMissao();
                    break;
                case GameStates.MenuInGame:
                    DrawMenuInGame();
                    break;
                case GameStates.Options:
                    TelaPool.OptionsMenu.Draw();
                    break;
                case GameStates.LevelComplete:
                    TelaPool.LevelComplete.Draw();
                    break;
                case GameStates.TransPlayBuy:
                    _drawTransPlayBuy();
                    break;
                case GameStates.TransQuest:
                    _drawTransQuest();
                    break;
                case GameStates.Animacao:
                    _drawAnimacao();
                    break;
                case GameStates.MenuPlay:
                    TelaPool.PlayMenu.Draw();
                    break;
                case GameStates.GameWin:
                    TelaPool.GameWin.Draw();
                    break;
                case GameStates.QuickPlayConf:
                    TelaPool.QuickPlayConf.Draw();
                    break;
                case GameStates.Profiles:
                    TelaPool.Profiles.Draw();
                    break;
                case GameStates.Dicas:
                    TelaPool.DicasJogo.Draw();
                    break;
                case GameStates.QuickPlayReport:
                    TelaPool.QuickPlayReport.Draw();
                    break;
                case GameStates.DemoFimXbox:
                    TelaPool.DemoFimXbox.Draw();
                    break;
                case GameStates.IntroBriefing:
                    TelaPool.IntroBriefing.Draw();
                    break;
                case GameStates.DemoPopUp:
                    TelaPool.DemoPopUp.Draw();
                    break;
                case GameStates.BlockMania_LevelComplete:
                    TelaPool.Blockmania_LevelClear.Draw();
                    break;
                case GameStates.BlockMania_HowToPlay:
                    TelaPool.Blockmania_HowToPlay.Draw();
                    break;

            }
        }

        protected override void Draw(GameTime gameTime)
        {
            // The whole screen is cleared to black first, then drawing is limited to vpPadrao, so
            // any area outside vpPadrao stays black.
            base.GraphicsDevice.Viewport = vpTotal;

            base.GraphicsDevice.Clear(Color.Black);

            base.GraphicsDevice.Viewport = vpPadrao;

            
            // Abertura, Loading, Animacao and IntroBriefing are not in this list, so they draw
            // over plain black.
            switch (state)
            {
                case GameStates.Buy:
                case GameStates.Credits:
                case GameStates.FimMissao:
                case GameStates.Terremoto:
                case GameStates.GameOver:
                case GameStates.HowTo:
                case GameStates.InicioMissao:
                case GameStates.Menu:
                case GameStates.Playing:
                case GameStates.Statistics:
                case GameStates.Transition:
                case GameStates.SelecionarCampanha:
                case GameStates.InfoMissao:
                case GameStates.MenuInGame:
                case GameStates.Options:
                case GameStates.LevelComplete:
                case GameStates.FirstTime:
                case GameStates.TransPlayBuy:
                case GameStates.TransQuest:
                case GameStates.MenuPlay:
                case GameStates.GameWin:
                case GameStates.QuickPlayConf:
                case GameStates.Dialog:
                case GameStates.Profiles:
                case GameStates.Dicas:
                case GameStates.QuickPlayReport:
                case GameStates.BlockMania_LevelComplete:
                case GameStates.BlockMania_HowToPlay:
                case GameStates.DemoPopUp:
                case GameStates.DemoFimXbox:
                    DesenhaFundo();
                    break;
            }
            InnerDraw(state);


            base.Draw(gameTime);
        }

        internal void TrocaEstado(GameStates gameStates)
        {
            // Switches state immediately, with no fade or slide.
            state = gameStates;
        }


        private void LoadCallback(Object obj)
        {
            // The target is sized to the back buffer at the moment this runs. It has to exist
            // before the Transition state draws into it.
            renderTarget = new RenderTarget2D(base.GraphicsDevice, base.GraphicsDevice.PresentationParameters.BackBufferWidth, base.GraphicsDevice.PresentationParameters.BackBufferHeight
                , false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.DiscardContents);

            font = base.Content.Load<SpriteFont>("Contents\\Fonts\\InterfaceCusto");
            // fontCusto and font refer to the same SpriteFont.
            fontCusto = font;

            fontPeq = base.Content.Load<SpriteFont>("Contents\\Fonts\\fontePeq");

            LoadIntrinsic();

            // LoadGameContent has to come before LoadMissionContent, because it sets fundoCidade,
            // which the HUD path uses.
            LoadGameContent();

            LoadMissionContent();

            GC.Collect();

            // The flag is set last, so it becomes true only after every load above has finished.
            TerminouLoading = true;
        }

        private void _drawTransPlayBuy()
        {
            DesenhaFundo();
            // The play scene is drawn into the sliding viewport vpTrans. DrawPlayFundo is false
            // only for this call and is restored to true afterwards for the other callers.
            base.GraphicsDevice.Viewport = vpTrans;
            DrawPlayFundo = false;
            DrawPlaying(vpPadrao);
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            // When the queued state is FimMissao, the menu is left out of the sliding view and
            // drawn afterwards across the full vpPadrao, so it does not move with the slide.
            if (stateFila != GameStates.FimMissao)
                DesenhaMenu(255);
            spriteBatch.End();
            DrawPlayFundo = true;
            if (stateFila == GameStates.FimMissao)
            {
                base.GraphicsDevice.Viewport = vpPadrao;
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                DesenhaMenu(255);
                spriteBatch.End();

            }
        }
        private void _updateTransPlayBuy(Microsoft.Xna.Framework.GameTime gt)
        {
            if (InputPool.AcaoCancelar(false))//Sair da animação
                modEscond = 1;

            // Each frame moves the edge by (vpPadrao.Height − 30) × elapsed ticks ÷ tpEsconder
            // ticks. For example, a 720-pixel viewport, a 0.5 s tpEsconder and a 1/60 s frame give
            // 690 × 166,667 ÷ 5,000,000 = 23 pixels. When modEscond is -1, Y grows and Height
            // shrinks. When it is 1, the view grows back.
            vpTrans.Y += ((int)((vpPadrao.Height - 30) * gt.ElapsedGameTime.Ticks / tpEsconder.Ticks) * (modEscond) * -1);
            vpTrans.Height -= ((int)((vpPadrao.Height - 30) * gt.ElapsedGameTime.Ticks / tpEsconder.Ticks) * (modEscond) * -1);

            // Shrinking ends when Height reaches 0: Height is clamped there and the queued state
            // starts. Growing ends once Height passes vpPadrao.Height and returns to Playing,
            // without clamping.
            if (vpTrans.Height <= 0 && modEscond == -1)
            {
                vpTrans.Height = 0;
                state = stateFila;
            }
            else if (vpTrans.Height > vpPadrao.Height && modEscond == 1)
            {
                //descido
                state = GameStates.Playing;
            }
        }

        internal void updateTrans(GameTime gameTime)
        {
            // transProx moves by RegraDe3(...) times modTrans and is capped at 255. When SobeTela
            // has made modTrans negative, it drops below 0, which switches to TransPlayBuy with
            // modEscond 1 so the view grows back to Playing.
            transProx += RegraDe3(tsFadeOn.Ticks, 255, gameTime.ElapsedGameTime.Ticks) * modTrans;
            if (transProx > 255)
                transProx = 255;
            else if (transProx < 0)
            {
                modEscond = 1;
                state = GameStates.TransPlayBuy;
                transProx = 0;
            }
        }

        internal void updateTrans(GameTime gameTime, GameStates destino)
        {
            transProx += RegraDe3(tsFadeOn.Ticks, 255, gameTime.ElapsedGameTime.Ticks) * modTrans;
            if (transProx > 255)
                transProx = 255;
            else if (transProx < 0)
            {
                // On finishing, the fade length is reset to 250 ms and modTrans to 1, so the next
                // fade counts upward. HowTo is the only destination that gets the night
                // background.
                tsFadeOn = new TimeSpan(0, 0, 0, 0, 250);
                state = destino;
                if (destino == GameStates.HowTo) //desenha o fundo do jogo
                    telaObjetivo = CityRain.circFundos.eTela.noite;
                else telaObjetivo = CityRain.circFundos.eTela.nenhuma;
                transProx = 0;
				modTrans = 1;
            }
        }

		internal void chamaDesceTela(GameStates gs)
        {
            // The slide starts from the full vpPadrao, copied into vpTrans because Viewport is a
            // struct. modEscond -1 makes the view shrink toward the queued state gs.
            modEscond = -1;
            stateFila = gs;
			vpTrans = vpPadrao;
			
            state = GameStates.TransPlayBuy;
            transProx = 0;
			modTrans = 1;
        }
        internal void SobeTela()
        {
            // Only the direction and X are set here. The state changes later, in updateTrans, once
            // transProx drops below 0.
            modTrans = -1;
            vpTrans.X = vpPadrao.X;
        }

        internal void SobeTelaNormal()
        {
            // Enters the growing slide directly. vpTrans keeps the Y and Height left by the last
            // shrink.
            modEscond = 1;
            state = GameStates.TransPlayBuy;
            transProx = 0;
            vpTrans.X = vpPadrao.X;
        }

        private void LoadContentMenuPlay()
        {
            txMarckBlock = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("BlockMania\\marcadores"));
            FtMarcTextoBlock = content.Load<SpriteFont>("Contents\\Fonts\\Playing_MarcTexto_Blockmania");

            // Analog and digital TV each get their own positions and their own HUD texture and
            // font set.
            if (IsTVAnalogica())
            {
                SetaPosTvAnalog();
                LoadTxTvAnalog();
            }
            else
            {
                SetaPosTvDigital();
                LoadTxTvDigital();
            }

            txSustTexto = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("NovoPlay\\sustTexto"));
            txLifeMold = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("BlockMania\\life_moldura"));

            txSustBarra = content.Load<Texture2D>("Contents\\Textures\\NovoPlay\\sust");
            txBarrinha = content.Load<Texture2D>("Contents\\Textures\\NovoPlay\\bar");
            txBarraBack = content.Load<Texture2D>("Contents\\Textures\\NovoPlay\\back");
            txCaixaPeca = content.Load<Texture2D>("Contents\\Textures\\NovoPlay\\caixa");
            txBotaoQuest = content.Load<Texture2D>("Contents\\Textures\\Missao\\quest");

            motionImage = content.Load<Texture2D>("Contents\\Textures\\Particula");

            txBarraDiminuiVelocidade = content.Load<Texture2D>("Contents\\Textures\\NovoPlay\\slowSpeed");

            // All six mood slots are filled, though not in index order. Index 0 holds the texture
            // loaded fourth.
            CatherineHumores = new Texture2D[6];
            CatherineHumores[1] = content.Load<Texture2D>("Contents\\Textures\\CatherineInGame\\c_aff");
            CatherineHumores[2] = content.Load<Texture2D>("Contents\\Textures\\CatherineInGame\\c_aflita");
            CatherineHumores[3] = content.Load<Texture2D>("Contents\\Textures\\CatherineInGame\\c_braba");
            CatherineHumores[0] = content.Load<Texture2D>("Contents\\Textures\\CatherineInGame\\c_feliz");
            CatherineHumores[4] = content.Load<Texture2D>("Contents\\Textures\\CatherineInGame\\c_furiosa");
            CatherineHumores[5] = content.Load<Texture2D>("Contents\\Textures\\CatherineInGame\\c_pisca");

        }
        private void LoadTxTvDigital()
        {
            txMarcadores = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("NovoPlay\\marc"));
            txModificadores = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("NovoPlay\\mods"));
            FtMarcTexto = content.Load<SpriteFont>("Contents\\Fonts\\Playing_MarcTexto");
            txCronometro = content.Load<Texture2D>("Contents\\Textures\\NovoPlay\\cronometro");
            FtNoticia = base.Content.Load<SpriteFont>("Contents\\Fonts\\Noticia_Xbox_HDMI");
            TxMessagem = content.Load<Texture2D>("Contents\\Textures\\CatherineInGame\\messagem");
            FtTempoCronometro = content.Load<SpriteFont>("Contents\\Fonts\\Playing_MarcTexto");

            // Fixed layout: the timer text sits at (506, 56), which is 35 and 16 pixels from the
            // timer at (471, 40).
            POS_CRONOMETRO = new Vector2(471, 40);
            POS_CRONOMETRO_TEXTO = new Vector2(POS_CRONOMETRO.X + 35, POS_CRONOMETRO.Y + 16);
        }
        private void LoadTxTvAnalog()
        {
            txMarcadores = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("NovoPlay\\marc_xbox"));

            txModificadores = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("NovoPlay\\mods_xbox"));
            FtMarcTexto = content.Load<SpriteFont>("Contents\\Fonts\\Playing_MarcTexto_Xbox");

            txCronometro = content.Load<Texture2D>("Contents\\Textures\\NovoPlay\\cronometro_xbox");
            FtNoticia = base.Content.Load<SpriteFont>("Contents\\Fonts\\Noticia_Xbox");
            TxMessagem = content.Load<Texture2D>("Contents\\Textures\\CatherineInGame\\caixa_catherine_xbox");
            FtTempoCronometro = base.Content.Load<SpriteFont>("Contents\\Fonts\\Playing_TempoRestante_Xbox");

            // Centered on x 512 using the loaded texture's width, so the texture has to load
            // first. A width of 100 gives X 462, and the text sits PASSO_X further right and 25
            // pixels lower, at Y 65.
            POS_CRONOMETRO = new Vector2(512 - txCronometro.Width / 2, 40);
            POS_CRONOMETRO_TEXTO = new Vector2(512 - txCronometro.Width / 2 + PASSO_X, POS_CRONOMETRO.Y + 25);
        }
    }
}
