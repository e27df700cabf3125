/*
 * Draws and updates the in-game screens that sit on top of the city view: the game-win screen, the
 * pause menu, the hurricane event and the mission briefing, plus the isometric helpers that turn
 * tile coordinates into screen pixels. Each screen has a load step that fetches textures and
 * registers mouse hit rectangles with MousePool under its GameStates value, an update step that
 * reads InputPool and changes state, stateFila or modTrans, and a draw step that wraps its sprites
 * in its own Begin/End pair. The draw steps fade with the shared transProx alpha, and the
 * hurricane steps share TempoPassado, EtapaFuracao and the Furacao* fields.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameCore;
using PeldaDor;
using PeldaDor.Animacao;
using PeldaDor.Mouse;
using GameLib;
#endregion

namespace CityRain
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    partial class CityRain : Microsoft.Xna.Framework.Game
    {
        #region Inicialização

        internal void _loadGameWin()
        {
            // Loads the win banner through Mundo.Textos.GetSprite, so the asset path can differ
            // per language; _drawGameWin needs this texture loaded first.
            txGameWin = content.Load<Texture2D>(Mundo.Textos.GetSprite("gameWin"));
        }

        #endregion

        #region Desenhos e Helpers

        // pega a posicao de um tile e retorna pixel dele na tela
        Vector2 PosicaoConstr(int x, int y, int height)
        {
            // Isometric projection: X grows with y and shrinks with x, Y grows with x+y, so tile
            // (2,3) lands one PASSO_X right of OFFSET_X and five PASSO_Y steps down; subtracting
            // height lifts the sprite so its bottom edge sits on the tile.
            Vector2 Pos = new Vector2();
            Pos.X = OFFSET_X + (y - x) * PASSO_X;
            Pos.Y = (OffsetY + (x + y) * PASSO_Y + alturaTotal + 127) - height;

            // verifica se tem pulo de bloco
            if (SaltoPool.Pulando)
                Pos.Y = Pos.Y - SaltoPool.GetAlturaPulo(x, y);

            // The hurricane also calls this, so its start point and destinations follow any block
            // jump in progress.
            return Pos;
        }

        /// <summary>
        /// Blocks are drawn only in the BlockMania scenario; each one is raised by its altura and
        /// given an alpha of 255 minus a value RegraDe3 derives from altMax and that altura.
        /// </summary>
        private void DesenhaBlock()
        {
            if (Mundo.CenarioAtual is BlockMania)
            {
                for (int i = 0; i < listBlocks.Count; i++)
                {
                    Vector2 pos = listBlocks[i].origem;
                    pos.Y -= listBlocks[i].altura;

                    // The inner (byte) cast keeps the subtraction within byte range before the
                    // Color constructor receives the alpha.
                    Color cor = new Color(255, 255, 255, (int)(byte)(255 - (byte)RegraDe3(altMax, 255, listBlocks[i].altura)));
                    spriteBatch.Draw(listBlocks[i].imagem, pos, cor);
                }
            }
        }

        /// <summary>
        /// Draws the level badge above a building only while playing and only from level 2 up; a
        /// level 1 building gets no badge.
        /// </summary>
        void _desenhaLevelUp(int i, int j)
        {
            if (state == GameStates.Playing)
            {
                Construcao _c = Mundo.GetConstr(i, j);
                if (_c.Nivel > 1)
                {
                    // Same projection as PosicaoConstr but without the block-jump offset, then
                    // moved 23 px right and 20 px above the top of the building's texture.
                    Vector2 Pos = new Vector2();
                    Pos.X = OFFSET_X + (j - i) * PASSO_X + 23;
                    Pos.Y = (OffsetY + (i + j) * PASSO_Y + alturaTotal + 127) - ImageManager.GetTexture(_c).Height - 20;

                    // A building at MaxNivel always shows the last badge; otherwise level n uses
                    // txLevel[n-1], so level 2 shows txLevel[1].
                    if (_c.Nivel == _c.MaxNivel)
                        spriteBatch.Draw(txLevel[(txLevel.Length - 1)], Pos, Color.White);
                    else
                        spriteBatch.Draw(txLevel[_c.Nivel - 1], Pos, Color.White);
                }
            }
        }

        /// <summary>
        /// Draws smoke from each chimney of a smoke-producing building; Filtrado picks the light or
        /// the dark smoke texture.
        /// </summary>
        void DesenhaFumaca(int i, int j, IFumaceador constr)
        {
            if (state == GameStates.Playing)
            {
                // The tile's base pixel is computed here because i and j are reused as loop
                // counters below; after this point they no longer hold the tile coordinates.
                int x = OFFSET_X + (j - i) * PASSO_X;
                int y = OffsetY + (i + j) * PASSO_Y + alturaTotal + 127;

                int posX, posY;
                Texture2D textura = constr.Filtrado ? fumacaClara : fumacaEscura;

                // Chimneys are walked from last to first, and each chimney offset is measured from
                // the tile base with the texture centered horizontally and resting on the chimney
                // point.
                for (i = constr.NumeroChamines - 1; i >= 0; i--)
                {
                    posX = x + constr.PosicaoXChamine[i] - textura.Width / 2;
                    posY = y - constr.PosicaoYChamine[i] - textura.Height;

                    spriteBatch.Draw(textura, new Vector2(posX, posY), Color.White);

                    // Draws FumacaoProduzida extra puffs, each 5 px higher and 17 alpha steps
                    // fainter than the one before: j=0 is fully opaque and j=14 has alpha 17;
                    // TempoEmissao shifts the whole column upward.
                    for (j = 0; j < constr.FumacaProduzida; j++)
                        spriteBatch.Draw(
                            textura, new Vector2(posX, posY - 5 * j - constr.TempoEmissao), 
                            new Color(255, 255, 255, (int)(byte)(255 - 17 * (j)))
                        );
                }
            }
        }

        #endregion

        #region GameWin

        /// <summary>
        /// Switches straight to the win state and lets the GameWin screen object run its entry
        /// logic with no argument.
        /// </summary>
        void EntrarGameWin()
        {
            state = GameStates.GameWin;
            TelaPool.GameWin.Entrar(null);
        }

        internal void _drawGameWin()
        {
            // The city background is drawn first, so the banner fades in over it using the shared
            // transProx alpha.
            DesenhaFundo();

            Color cor = new Color(255, 255, 255, (int)(byte)transProx);

            // Centers the banner in the default viewport.
            Vector2 pos = new Vector2((vpPadrao.Width - txGameWin.Width) / 2, (vpPadrao.Height - txGameWin.Height) / 2);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.Draw(txGameWin, pos, cor);

            // The score line is only shown in the cenPadrao scenario; it is centered by measuring
            // the full "label + score" string and fixed 50 px from the top.
            if (Mundo.CenarioAtual is cenPadrao)
            {
                pos.X = (SCREEN_WIDTH - (Aldo_14.MeasureString(Mundo.Textos.GetString(GameCore.eStrings.YourScore) + " " + Mundo.score)).X) / 2;
                pos.Y = 50;
                spriteBatch.DrawString(Aldo_14, Mundo.Textos.GetString(GameCore.eStrings.YourScore) + " " + Mundo.score, pos, cor);
            }
            spriteBatch.End();
        }

        internal void _updateGameWin(GameTime gt)
        {
            // Runs the shared transition toward the Statistics screen every frame.
            updateTrans(gt, GameStates.Statistics);

            // quando fechar, senta a lenha ne!!!!
            if (InputPool.AcaoConfirma(false) || InputPool.AcaoCancelar(false))
            {
                // Either confirm or cancel closes the win screen: modTrans is set to -1 and the
                // game music is swapped for the menu song.
                modTrans = -1;
                Sound.StopSong();
                this.Sound.Play("menu");
            }
        }

        #endregion

        #region Menu InGame

        /// <summary>
        /// Loads the pause menu frame and its highlighted copy, centers the frame, and registers
        /// one mouse rectangle per menu item under the MenuInGame state.
        /// </summary>
        private void LoadContentMenuInGame()
        {
            TxMenuInGame = base.Content.Load<Texture2D>(Mundo.Textos.GetSprite("MenuInGame\\Menu"));
            TxMenuInGameSel = base.Content.Load<Texture2D>(Mundo.Textos.GetSprite("MenuInGame\\S_Menu"));

            MenuInGameX = CentralizaSpriteEmX(TxMenuInGame.Width);
            MenuInGameY = CentralizaSpriteEmY(TxMenuInGame.Height);

            // map menu
            MousePool.CriaState((int)GameStates.MenuInGame);

            // map menu
            // pegando a posicao
            Vector2 v = PosSprites.GetVector(ePosSprites.InGameMenu_Posicoes);
            PosMenuInGame = new Vector2(v.X, v.Y);
            // Each RECT_MENUINGAME entry is relative to the menu frame plus the
            // InGameMenu_Posicoes offset; it is moved to screen coordinates and registered with
            // its array index as its id, so a mouse hit returns the same index IdxMenuInGame uses.
            for (int i = 0; i < RECT_MENUINGAME.Length; i++)
            {
                Rectangle r = RECT_MENUINGAME[i];
                r.X += (int)(MenuInGameX + PosMenuInGame.X);
                r.Y += (int)(MenuInGameY + PosMenuInGame.Y);
                MousePool.AddRect((int)GameStates.MenuInGame, r, i);
            }
        }

        /// <summary>
        /// Handles the pause menu each frame; the early returns mean at most one of cancel,
        /// confirm, down or up is acted on per frame.
        /// </summary>
        private void UpdateMenuInGame(GameTime gt)
        {
            // When a change to the main menu or how-to screen is queued in stateFila, the
            // transition is driven toward that state; otherwise it runs with no target.
            if (stateFila == GameStates.Menu)
                updateTrans(gt, stateFila);
            else if (stateFila == GameStates.HowTo)
                updateTrans(gt, stateFila);
            else
                updateTrans(gt);

            // Once the transition has left the menu state, the selection is reset so the next
            // visit starts on the first item.
            if (state != GameStates.MenuInGame)
                IdxMenuInGame = 0;
            
            if (input.MouseChanged())
            {
                // Mouse movement overrides the keyboard selection with whatever item rectangle is
                // under the pointer.
                IdxMenuInGame = MousePool.UpdateMouse((int)GameStates.MenuInGame, InputPool.MouseX, InputPool.MouseY);

                // A left click only acts when GetSelectedIndex finds a selected entry in
                // itensMenu.
                if (input.MouseClicked(eMouseButton.Left))
                    if (GetSelectedIndex(itensMenu) >= 0)
                        MenuInGameAction();
            }

            // Cancel and help both leave the pause menu and return to the game through SobeTela.
            if (InputPool.AcaoCancelar(false) || InputPool.AcaoAjuda(false))
            {
                Sound.TocarSomVoltar();

                SobeTela();
                return;
            }

            if (InputPool.AcaoConfirma(false))
            {
                MenuInGameAction();
                return;
            }

            // percorre os itens para baixo
            if (InputPool.AcaoDown(false))
            {
                // Moves down and wraps over the four items: from item 3 the index goes back to 0.
                IdxMenuInGame = (IdxMenuInGame + 1) % 4;
                Sound.PlayEffect("mudarMenu", Sound.volInterface);
                return;

            }

            // percorre os itens para cima
            if (InputPool.AcaoUp(false))
            {
                // Adding 3 before the modulo steps up without going negative: from item 0 the
                // index becomes (0+3)%4 = 3.
                IdxMenuInGame = (IdxMenuInGame + (4 - 1)) % 4;
                Sound.PlayEffect("mudarMenu", Sound.volInterface);
                return;
            }
        }

        /// <summary>
        /// Draws the menu frame, then overlays the highlighted texture for the selected item only.
        /// </summary>
        void DrawMenuInGame()
        {
            DesenhaFundo();
            Color cor = new Color(255, 255, 255, (int)(byte)transProx);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(TxMenuInGame, new Vector2(MenuInGameX, MenuInGameY), cor);

            // pegando a posicao
            Vector2 v = PosSprites.GetVector(ePosSprites.InGameMenu_Posicoes);
            // The offset is read again here so the highlight uses the same placement as the mouse
            // rectangles registered at load time.
            PosMenuInGame = new Vector2(v.X, v.Y);

            if (IdxMenuInGame != -1)
            {
                Vector2 v2 = new Vector2(MenuInGameX, MenuInGameY);
                v2.X += RECT_MENUINGAME[IdxMenuInGame].X + PosMenuInGame.X;
                v2.Y += RECT_MENUINGAME[IdxMenuInGame].Y + PosMenuInGame.Y;

                // Uses the item's rectangle as the source rectangle of the highlighted texture and
                // draws it at the matching screen spot, so only that item appears lit over the
                // frame.
                spriteBatch.Draw(TxMenuInGameSel, v2, RECT_MENUINGAME[IdxMenuInGame], cor);
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Runs the selected pause-menu item; an index of -1 does nothing.
        /// </summary>
        void MenuInGameAction()
        {
            if (IdxMenuInGame != -1)
            {
                // chama o metodo a partir do id
                switch((eMenuInGame)IdxMenuInGame)
                {
                    case eMenuInGame.resume:
                        Sound.TocarSomVoltar();

                        // Resume leaves the menu through SobeTela and queues TransPlayBuy so the
                        // pause flow knows where to go next.
                        SobeTela(); 

                        // item para o if do MenuPausa
                        stateFila = GameStates.TransPlayBuy;

                        // limpa para não aparecer o menu
                        itensMenu.Clear();
                        // Clearing itensMenu keeps the menu from reappearing on the way back.
                        break;

                    case eMenuInGame.how_to_play:
                        Sound.TocarSomConfirma();

                        // How-to leaves the menu and records Playing as the state the help screen
                        // returns to.
                        SobeTela();

                        stateFila = GameStates.HowTo;
                        TelaPool.HowToPlay.EstadoOrigem = GameStates.Playing;
                        TelaPool.HowToPlay.Entrar(null);
                        break;

                    case eMenuInGame.options:
                        Sound.TocarSomConfirma();

                        // Options switches state directly rather than through SobeTela.
                        state = GameStates.Options;
                        TelaPool.OptionsMenu.Entrar(null);
                        break;

                    case eMenuInGame.quit_game:
                        Sound.TocarSomVoltar();

                        // Quitting re-enables news, clears the tutorial's highlighted tiles and
                        // resets the selection so a later game starts clean, then enters the main
                        // menu.
                        Mundo.EmiteNoticia = true;
                        Tutorial.terraDestaque.Clear();
                        IdxMenuInGame = 0;

                        stateFila = GameStates.Menu;
                        TelaPool.MainMenu.Entrar(null);
                        state = GameStates.Menu;

                        // A one-second fade, started by setting modTrans to -1.
                        tsFadeOn = new TimeSpan(0, 0, 0, 0, 1000);

                        modTrans = -1;

                        break;
                }
            }
        }

        #endregion

        #region Furacao

        void LoadFuracao()
        {
            // The hurricane is a single-frame animation built from one texture.
            AnimFuracao = new AnimacaoFixa(1, 1, 1000, Content.Load<Texture2D>("Contents\\Textures\\Furacao"));
        }

        /// <summary>
        /// Advances the hurricane through five timed stages; TempoPassado is reset at every stage
        /// change, so each threshold is measured from the start of its own stage.
        /// </summary>
        void UpdateFuracao(GameTime gameTime)
        {
            // Both counters add only the milliseconds component of the frame time; FuracaoSegs
            // keeps running across stages while TempoPassado is cleared.
            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
            FuracaoSegs += gameTime.ElapsedGameTime.Milliseconds;

            AnimFuracao.UpdateAnimacao(gameTime.ElapsedGameTime);

            switch (EtapaFuracao)
            {
                case eEtapaFuracao.EscurecendoCeu:
                // After 200 ms of darkening the hurricane is placed and given its first
                // destination, and the fade-in stage begins.
                if (TempoPassado > 200)
                {
                    TempoPassado = 0;
                    EtapaFuracao = eEtapaFuracao.Desfocando;

                    IniciaFuracao();
                }
                break;

                case eEtapaFuracao.Desfocando:
                AtualizaFuracao();
                // Fade-in lasts 3500 ms, then the full-opacity stage runs for FURACAO_DURACAO ms.
                if (TempoPassado > 3500)
                {
                    TempoPassado = 0;
                    EtapaFuracao = eEtapaFuracao.ParticulasGirando;
                }
                break;

                case eEtapaFuracao.ParticulasGirando:
                AtualizaFuracao();
                if (TempoPassado > FURACAO_DURACAO)
                {
                    TempoPassado = 0;
                    EtapaFuracao = eEtapaFuracao.Focando;
                }
                break;
                    
                case eEtapaFuracao.Focando:
                AtualizaFuracao();
                // Fade-out lasts 3500 ms before the sky starts brightening.
                if (TempoPassado > 3500)
                {
                    TempoPassado = 0;
                    EtapaFuracao = eEtapaFuracao.ClareandoCeu;
                }
                break;
                    
                case eEtapaFuracao.ClareandoCeu:
                // After 200 ms of brightening play resumes and the stage is reset to
                // EscurecendoCeu, so the next hurricane starts from the beginning.
                if (TempoPassado > 200)
                {
                    TempoPassado = 0;
                    state = GameStates.Playing;
                    EtapaFuracao = eEtapaFuracao.EscurecendoCeu;

                    this.Sound.Play("musica");

                    // desliga o efeito force feedback
                    GamePad.SetVibration(PlayerIndex.One, 0.0f, 0.0f);
                }
                break;
            }
        }

        /// <summary>
        /// Sets the hurricane's alpha for the current stage and moves it toward its destination.
        /// </summary>
        void AtualizaFuracao()
        {
            switch (EtapaFuracao)
            {
                case eEtapaFuracao.Desfocando:
                // Alpha rises with TempoPassado while fading in and uses 255 minus the same value
                // while fading out, so Focando mirrors Desfocando over its 3500 ms.
                FuracaoCor = new Color(255, 255, 255, (int)(byte)RegraDe3(3500f, 255, (TempoPassado)));
                break;

                case eEtapaFuracao.ParticulasGirando:
                FuracaoCor = new Color(255, 255, 255, 255);
                break;

                case eEtapaFuracao.Focando:
                FuracaoCor = new Color(255, 255, 255, (int)(byte)(255 - (byte)RegraDe3(3500f, 255, (TempoPassado))));
                break;
            }

            // desloca o furacao
            FuracaoPos += FuracaoVelo;

            // troca o destino do furacao se tiver chegado no Destino Atual
            if (Vector2.Distance(FuracaoPos, FuracaoDest) < 25)
                FuracaoSorteriaDest();
        }

        /// <summary>
        /// Vibration is turned on here and off in the ClareandoCeu stage of UpdateFuracao.
        /// </summary>
        void IniciaFuracao()
        {
            // liga o efeito force feedback
            GamePad.SetVibration(PlayerIndex.One, 1.0f, 1.0f);

            // pega a posicao inicial do furacao
            FuracaoPos = PosicaoConstr(0, 0, AnimFuracao.Textura.Height);

            // sorteia um destino
            FuracaoSorteriaDest();
        }

        /// <summary>
        /// Chooses a random tile inside the map limits as the next target and sets a velocity aimed
        /// at it.
        /// </summary>
        void FuracaoSorteriaDest()
        {
            // randomiza as coordenadas
            Random rand = new Random();
            // Next(n) returns 0..n-1, so the target is always a tile within LimiteX by LimiteY.
            int randX = rand.Next(Mundo.LimiteX);
            int randY = rand.Next(Mundo.LimiteY);

            // pega a posicao do destino
            FuracaoDest = PosicaoConstr(randX, randY, AnimFuracao.Textura.Height);

            // centraliza no centro
            FuracaoDest.X -= AnimFuracao.Textura.Width / 2;

            // velocidade de 10 px por atualizacao na direcao do destino
            Vector2 delta = FuracaoDest - FuracaoPos;
            // Each velocity component comes from RegraDe3 using the distance to the target, that
            // component of the delta, and the step size 10.
            FuracaoVelo.X =  RegraDe3(delta.Length(), delta.X, 10);
            FuracaoVelo.Y =  RegraDe3(delta.Length(), delta.Y, 10);
        }

        /// <summary>
        /// Draws the hurricane sequence by stage: the sky color changes during the first and last
        /// stages, and the middle three draw the hurricane sprite over a gray background.
        /// </summary>
        void DrawFuracao()
        {
            switch (EtapaFuracao)
            {
                #region cor do ceu

                case eEtapaFuracao.EscurecendoCeu:

                    // fraction goes from 0 to 1 over 200 ms: green falls from 160 to 80 and blue
                    // from 211 to 80, so at 0.5 the clear color is (80, 120, 145).
                    float fraction = TempoPassado / 200f;
                    GraphicsDevice.ClearViewport(new Color(80, (byte)(80 + 80 * (1 - fraction)), (byte)(80 + (131) * (1 - fraction))));

                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    // During the sky change the captured city image in render is drawn over the
                    // clear color, with the menu on top.
                    spriteBatch.Draw(render, Vector2.Zero, Color.White);
                    DesenhaMenu(255);

                    spriteBatch.End();
                break;

                case eEtapaFuracao.Desfocando:
                    // The value passed during fade-in is derived from time remaining in the 3500
                    // ms stage.
                    float fracao = RegraDe3(3500f, -2, 3500 - (TempoPassado));
                    DrawFuracaoBlur(fracao);
                break;

                case eEtapaFuracao.ParticulasGirando:
                    GraphicsDevice.ClearViewport(new Color(80, 80, 80));
                    
                    fracao = 0;  // desligando o blur
                    DrawFuracaoBlur(fracao);
                break;

                case eEtapaFuracao.Focando:
                    GraphicsDevice.ClearViewport(new Color(80, 80, 80));

                    fracao = 4;// a(t) de -2 a 2
                    // 875 ms per unit, so over 3500 ms the value drops from 4 to 0 before being
                    // turned into the coefficient below.
                    fracao -= (TempoPassado/875f); // de 4 a 0
                    fracao =   (-1) / (2*fracao*fracao);

                    DrawFuracaoBlur(fracao);
                break;

                case eEtapaFuracao.ClareandoCeu:    
                    
                    fraction = TempoPassado / 200f;
                    // The reverse of the darkening: at fraction 1 the clear color is back to (80,
                    // 160, 211).
                    GraphicsDevice.ClearViewport(new Color(80, (byte)(80 + 80 * (fraction)), (byte)(80 + (131) * fraction)));

                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    spriteBatch.Draw(render, Vector2.Zero, Color.White);

                    DesenhaMenu(255);
                    spriteBatch.End();
                break;
                #endregion
            }
        }

        /// <summary>
        /// Clears to gray and draws the hurricane's current frame tinted with FuracaoCor, so the
        /// stage alpha set in AtualizaFuracao controls the fade, then draws the menu on top.
        /// </summary>
        void DrawFuracaoBlur(float coef)
        {
            GraphicsDevice.ClearViewport(new Color(80, 80, 80));

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(AnimFuracao.Textura, FuracaoPos, AnimFuracao.RectAtual(), FuracaoCor);
            
            DesenhaMenu(255);

            spriteBatch.End();
        }

        #endregion

        #region InicioMissao

        /// <summary>
        /// Loads the mission briefing assets; IsTVAnalogica picks the rounds font variant, and the
        /// sprites loaded through Mundo.Textos.GetSprite can differ per language.
        /// </summary>
        void LoadContentInicioMissao()
        {
            if (IsTVAnalogica())
                FtRounds      = Content.Load<SpriteFont>("Contents\\Fonts\\MissaoRoundsXBOX");
            else
                FtRounds      = Content.Load<SpriteFont>("Contents\\Fonts\\MissaoRounds");

            TxPressY = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Missao\\Press"));

            TxFundoMissao = Content.Load<Texture2D>("Contents\\Textures\\Missao\\inicioMissao");
            TxCatherine = Content.Load<Texture2D>("Contents\\Textures\\Missao\\catherine");
            FtIlustMissao = Content.Load<SpriteFont>("Contents\\Fonts\\MissaoTextoIlustXBOX");
            FtObjetMissao = Content.Load<SpriteFont>("Contents\\Fonts\\MissaoTextoObjet");
            TxQuadradinho = Content.Load<Texture2D>("Contents\\Textures\\Missao\\quadradinhos");
            TxQuadradinhoChecado = Content.Load<Texture2D>("Contents\\Textures\\Missao\\quadradinhosC");
            TxBalaoReward = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Missao\\reward"));
            TxNextLevel = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Missao\\go"));
            TxBotaoOk = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Missao\\ok"));

            // Registers the OK button as item 1 of the InicioMissao mouse state, at POS_BOTAO_OK
            // with the button's own size.
            MousePool.CriaState((int)GameStates.InicioMissao);
            MousePool.AddRect((int)GameStates.InicioMissao, new Rectangle((int)POS_BOTAO_OK.X, (int)POS_BOTAO_OK.Y, TxBotaoOk.Width, TxBotaoOk.Height), 1);
        }

        /// <summary>
        /// Draws the mission briefing: the description box, the objective checklist, the character
        /// with any reward, and the OK button once all objectives have shown.
        /// </summary>
        void _drawInicioMissao()
        {
            if (DrawPlayFundo)
                DesenhaFundo();

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            Vector2 vecAux = new Vector2();

            // mostrar a msg da missao desejada
            vecAux = POS_QUEST;
            // The box is moved by the vertical gap between the quest viewport and the default
            // viewport.
            vecAux.Y += (vpQuest.Y - vpPadrao.Y);

            spriteBatch.Draw(TxFundoMissao, vecAux, Color.White);

            #region escrevendo as msgs da missao

            // posicao do inicio da msg
            vecAux.X += 30;
            vecAux.Y += 30;
            // The description starts 30 px inside the box and wraps at 680 px; CaracLeitura is
            // passed along with the text.
            justificarMsg(
                                Mundo.MissaoAtual.Descricao, 
                                FtIlustMissao, 
                                vecAux, 
                                680, 
                                spriteBatch, 
                                Color.Black, 
                                Mundo.MissaoAtual.CaracLeitura);

            #endregion

            #region Quadradinos de Objetivo

            // posicao dos quadradinhos
            vecAux = new Vector2(100, 400 + vpQuest.Y + DeslocamentoY);
            int i;
            // Objectives are listed in order and the loop stops at the first one whose Tempo is 0
            // or less, so later entries stay hidden until the earlier ones have started.
            for (i = 0; i < Mundo.MissaoAtual.listObjetivos.Count; i++)
            {
                ObjetivoMissao obj = Mundo.MissaoAtual.listObjetivos[i];

                if (obj.Tempo <= 0)
                    break;
                
                // alpha
                float alpha = RegraDe3(1000, 1f, obj.Tempo);

                // desenhando o fundo do quadradinho
                spriteBatch.Draw(TxQuadradinho, vecAux, new Color(Color.White, alpha));

                // desenhando x
                if (obj.completou)
                {
                    Vector2 tempVec = vecAux;
                    tempVec.X += 0f;
                    tempVec.Y += -15f;
                    // The check mark is drawn 15 px above the box's position.
                    spriteBatch.Draw(TxQuadradinhoChecado, tempVec, new Color(Color.White, alpha));
                }

                // desenhando a mensagem
                Vector2 vecAux2 = vecAux;
                vecAux2.X += 40;
                vecAux2.Y += 3;
                spriteBatch.DrawString(FtObjetMissao, obj.msg, vecAux2, new Color(Color.Black, alpha));

                // Rows are 45 px apart.
                vecAux.Y += 45;
            }
            #endregion

            #region Catherine e premio
            // The character's center is POS_CENTRO_CATHERINE relative to the quest box, moved by
            // the quest viewport's Y.
            Vector2 vecCentroCatherine = POS_CENTRO_CATHERINE;
            vecCentroCatherine += POS_QUEST;
            vecCentroCatherine.Y += vpQuest.Y;

            // desenha a catherine
            vecAux = vecCentroCatherine;
            // Subtracting half the scaled size centers the scaled sprite on that point.
            vecAux.X -= (TxCatherine.Width * CatherineRatio) / 2;
            vecAux.Y -= (TxCatherine.Height * CatherineRatio) / 2;
            spriteBatch.Draw(TxCatherine, vecAux, null, Color.White, 0, Vector2.Zero, CatherineRatio, SpriteEffects.None, 0);

            // desenha o premio sobre os ombros da catherine (se tiver premio)
            if (Mundo.MissaoAtual.Recompensa[0] != 0)
            {
                // Most rewards map to the falling texture of the building they unlock, and winning
                // the game shows the next-level badge; the cases with no assignment leave the
                // texture null.
                Texture2D txPremio = null;
                switch (Mundo.MissaoAtual.Recompensa[0])
                {
                    case ePremiosMissao.Libera_Bombeiros:
                        txPremio = ImageManager.getTextureCaindo(typeof(Bombeiros));
                    break;
                    case ePremiosMissao.Libera_Recicladora:
                        txPremio = ImageManager.getTextureCaindo(typeof(Cooperativa));
                    break;
                    case ePremiosMissao.Libera_BancoFederal:
                        txPremio = ImageManager.getTextureCaindo(typeof(BancoFederal));
                    break;
                    case ePremiosMissao.Libera_TratamentoDeEsgoto:
                        txPremio = ImageManager.getTextureCaindo(typeof(TratamentoEsgoto));
                    break;
                    case ePremiosMissao.Libera_ONG:
                        txPremio = ImageManager.getTextureCaindo(typeof(ONG));
                    break;
                    case ePremiosMissao.Libera_ReservaAmbiental:
                        txPremio = ImageManager.getTextureCaindo(typeof(Reflorestar));
                    break;
                    case ePremiosMissao.Libera_Metro:
                        txPremio = ImageManager.getTextureCaindo(typeof(Metro));
                    break;
                    case ePremiosMissao.Libera_GreenRoaf:
                        txPremio = ImageManager.getTextureCaindo(typeof(GreenRoaf));
                    break;
                    case ePremiosMissao.Libera_FabricaDeFiltros:
                        txPremio = ImageManager.getTextureCaindo(typeof(FabricaFiltro));
                    break;
                    case ePremiosMissao.Libera_BioDiesel:
                        txPremio = ImageManager.getTextureCaindo(typeof(BioDiesel));
                    break;
                    case ePremiosMissao.Libera_ArvoreVida:
                        txPremio = ImageManager.getTextureCaindo(typeof(ArvoreVida));
                    break;
                    case ePremiosMissao.Libera_JardimBotanico:
                        txPremio = ImageManager.getTextureCaindo(typeof(JardimBotanico));
                    break;
                    case ePremiosMissao.Libera_Safari:
                        txPremio = ImageManager.getTextureCaindo(typeof(Safari));
                    break;
                    case ePremiosMissao.Libera_GuardaFlorestal:
                        txPremio = ImageManager.getTextureCaindo(typeof(GuardaFlorestal));
                    break;
                    case ePremiosMissao.Libera_CentroEstatistica:
                        txPremio = ImageManager.getTextureCaindo(typeof(CentroEstatistica));
                    break;
                    case ePremiosMissao.Libera_CentroEngenharia:
                        txPremio = ImageManager.getTextureCaindo(typeof(CentroEngenharia));
                    break;
                    case ePremiosMissao.Libera_CentroUrbanismo:
                        txPremio = ImageManager.getTextureCaindo(typeof(CentroUrbanismo));
                    break;
                    case ePremiosMissao.Libera_Estatua:
                        txPremio = ImageManager.getTextureCaindo(typeof(Estatua));
                    break;
                    case ePremiosMissao.Ganha_Jogo:
                        txPremio = TxNextLevel;
                    break;
                    case ePremiosMissao.Libera_Biblioteca:
                        txPremio = ImageManager.getTextureCaindo(typeof(CentroUrbanismo));
                    break;
                    case ePremiosMissao.Libera_CentroBurocratico:
                        txPremio = ImageManager.getTextureCaindo(typeof(CentroBurocratico));
                    break;
                    case ePremiosMissao.Libera_RecicladoraOrganica:
                    break;
                    case ePremiosMissao.Libera_Museu:
                    break;
                    case ePremiosMissao.Libera_NuclearSilo:
                    break;
                    case ePremiosMissao.Libera_Estadio:
                    break;
               }
               // With no texture only the prize is skipped; the balloon below is still drawn.
               if (txPremio != null)
               {
                   vecAux = vecCentroCatherine;
                   // The prize sits at POS_PREMIO scaled by CatherineRatio, moved up by its own
                   // scaled height so its bottom rests on that point.
                   vecAux.X += POS_PREMIO.X * CatherineRatio;
                   vecAux.Y += POS_PREMIO.Y * CatherineRatio - txPremio.Height * CatherineRatio;
                   spriteBatch.Draw(txPremio, vecAux, null, Color.White,0, Vector2.Zero, CatherineRatio, SpriteEffects.None, 0);
               }

                // desenha o balao da catherine
               vecAux = vecCentroCatherine;
               // The balloon is placed by the same scaled offset scheme, from POS_BALAO_REWARD.
               vecAux.X += POS_BALAO_REWARD.X * CatherineRatio;
               vecAux.Y += POS_BALAO_REWARD.Y * CatherineRatio;
               spriteBatch.Draw(TxBalaoReward, vecAux, null, Color.White, 0, Vector2.Zero, CatherineRatio, SpriteEffects.None, 0);
            }

            #endregion

            #region Botao Ok
            // The OK button appears only once the last objective's Tempo reaches 1000; this
            // indexing requires the mission to have at least one objective.
            if (Mundo.MissaoAtual.listObjetivos[((Mundo.MissaoAtual.listObjetivos.Count) - 1)].Tempo >= 1000)
            {
                vecAux = POS_BOTAO_OK;
                vecAux.Y += (vpQuest.Y - vpPadrao.Y);

                // Its alpha comes from RegraDe3 with 1000 and TempoLeitura.
                float alpha = RegraDe3(1000, 1f, TempoLeitura);
                spriteBatch.Draw(TxBotaoOk, vecAux, new Color(Color.White, alpha));
            }
            #endregion

            spriteBatch.End();
        }

        #endregion
    }
}
