/*
 * Runs the Playing state each frame and draws its isometric board. UpdatePlaying advances the
 * timers, the box offset, the animations and the time limit. While Mundo.EstadoJogo stays Continua
 * it hands input to UpdatePlayingNormal; otherwise it stops the music, opens the win or game-over
 * screen and saves. UpdatePlayingNormal turns mouse, keys and pad into moves, drops and carousel
 * turns on the shared Mundo state, ages the per-cell Transition and radius timers, and applies
 * landing effects when passaTick returns false. DrawPlaying paints floor tiles, then every cell
 * diagonal by diagonal so nearer cells cover farther ones, then the falling piece and the combo
 * blocks.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using GameCore;
using GameLib;


namespace CityRain
{
    partial class CityRain : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Registers a clickable diamond for cell (x, y) in the Playing collision set, using the
        /// same projection as terrain drawing. Its Index is x * LimiteX + y, so on a 9-wide board
        /// cell (2, 3) gets 21, and CalcTabuMouse turns that index back into the cell.
        /// </summary>
        private void PlayingAddObj(int x, int y)
        {
            PeldaDor.Mouse.LosaMouse obj = new PeldaDor.Mouse.LosaMouse();
            // Screen x grows with y - x and screen y with x + y, so a step in x goes down-left and
            // a step in y goes down-right.
            obj.Losa = PeldaDor.Math.Losangulo.GeraLosangulo(new Rectangle(OFFSET_X + (y - x) * PASSO_X, OffsetY + (x + y) * PASSO_Y + alturaTotal + 127 - PECA_ALTURA, PECA_LARGURA, PECA_ALTURA));
            obj.Index = x * Mundo.LimiteX + y;
            MousePool.AddColisao((int)GameStates.Playing, obj);
        }

        /// <summary>
        /// Draws a vertical shaft under falling-piece cell `index`: a top cap at the piece's
        /// height, the middle texture once per pixel row down to the cell's ground row, then a
        /// bottom cap. Color.Red picks the red set; any other colour picks the green set.
        /// </summary>
        private void DrawLightColumn(int index, Color cor )
        {

            // linha is the ground row of the cell and the last row the loop fills.
            int linha = OffsetY + (Mundo.PosXReal(index) + Mundo.PosYReal(index)) * PASSO_Y + alturaTotal + 127 - PASSO_Y;
            // yPos starts from Pa_Altura, the piece's current height, so the shaft gets shorter as
            // the piece falls.
            int yPos = OffsetY + (Mundo.PosXReal(index) + Mundo.PosYReal(index)) * PASSO_Y + (int)(Mundo.Pa_Altura -50) + 127 - 28;
            Vector2 vetor = new Vector2(OFFSET_X + (Mundo.PosYReal(index) - Mundo.PosXReal(index)) * PASSO_X, yPos);
            
            vetor.Y = yPos - PASSO_Y;

            Texture2D text = cor == Color.Red ? txLightShaftMiddleRed : txLightShaftMiddleGreen;

            spriteBatch.Draw(cor == Color.Red ? txLightShaftTopRed : txLightShaftTopGreen, vetor, Color.White);
            // One draw per pixel row. If the start is already below linha the loop does not run,
            // and only the two caps are drawn.
            for (; yPos <= linha; ++yPos)
            {
                vetor.Y = yPos;
                spriteBatch.Draw(text, vetor, Color.White);
            }
            // After the loop yPos is linha + 1, so the bottom cap sits just under the last middle
            // row.
            vetor.Y = yPos;
            spriteBatch.Draw(cor == Color.Red ? txLightShaftBottomRed : txLightShaftBottomGreen, vetor, Color.White);

                   

        }

        #region ATUALIZA
        /// <summary>
        /// Time is checked after the animations and before the state test, so a time-out in this
        /// frame ends the game in the same frame.
        /// </summary>
        internal void UpdatePlaying(GameTime gameTime, int elapsedTime)
        {
            VerificaBlock(gameTime);
            VerificaMissao(gameTime);

            // With a CentroEstatistica in the special list distCentro grows toward distCentroMax;
            // without one it shrinks toward 0.
            if (Mundo.listaEspeciais.Contains(typeof(CentroEstatistica)))
            {
                modMoveCaixas = 1;
            }
            else
            {
                modMoveCaixas =  - 1;
            }

            // The step is proportional to frame time, so the full range takes tpMoveCaixas. For
            // example, with a maximum of 200 and one second, a 16 ms frame moves about 3 after the
            // int cast.
            distCentro += (int)(distCentroMax * gameTime.ElapsedGameTime.Ticks / tpMoveCaixas.Ticks * modMoveCaixas);

            AnimePool.AtualizaAnimacoes(new TimeSpan(0, 0, 0, 0, elapsedTime));
            AnimePool_RioSujo.AtualizaAnimacoes(new TimeSpan(0, 0, 0, 0, elapsedTime));

            // The clamp after the step keeps distCentro within 0..distCentroMax whatever the frame
            // length.
            if (distCentro > distCentroMax )
                distCentro = distCentroMax;
            else if (distCentro < 0)
                distCentro = 0;

           

            VerificaTempo(gameTime);

            TookScreen = input.VerificaTecla(Keys.F12, false);

            // Any state other than Continua ends play in this frame: VenceuQuick goes to the win
            // screen and every other state goes to game over.
            if (Mundo.EstadoJogo == GameCore.eEventoJogo.Continua)
                UpdatePlayingNormal(gameTime);
            else
            {
                distCentro = 0;
                Sound.StopSong();
                if (Mundo.EstadoJogo != eEventoJogo.VenceuQuick)
                {
                    Sound.aumentaSom(1f);
                    EntrarGameOver();
                }
                else
                {
                    Sound.aumentaSom(1f);
                    EntrarGameWin();
                }
                // Saving comes after the end screen has been entered, so the stored info includes
                // the finished game.
                Memoria.SaveInfo();


            }
        }

        internal void EntrarGameOver()
        {
            // The state is switched before the screen is entered.
            state = GameStates.GameOver;

            TelaPool.GameOver.Entrar(null);            
        }

        internal void ResetarAnimacoes()
        {
            // Both pools are keyed by board cell and are filled together on landing, so they are
            // cleared together.
            AnimePool.Clear();
            AnimePool_RioSujo.Clear();
        }

        static void AtualizaNumeroRotacoes()
        {
            // Only the first piece's type is checked; a turn with a Lixo or Especiais piece first
            // does not count.
            if (!(Mundo.PecaAtual[0] is Lixo) && !(Mundo.PecaAtual[0] is Especiais))
                Mundo.Rotacoes++;
        }

        /// <summary>
        /// Slides the message panel right while a news item has more than 1000 ms left or is a
        /// tutorial, and left otherwise.
        /// </summary>
        void AnimacoesMarcadores(GameTime gameTime)
        {
           
            if (NoticiaAtual != null)
            {
                if (TimeNotiRest > 1000 || NoticiaAtual.IsTutorial)
                    ModMessagem = 1;
                else
                    ModMessagem = -1;
            }
            else
                ModMessagem = -1;


            // The step comes from RegraDe3 over tsMoveMessagem.Milliseconds (the milliseconds part
            // only, 0 to 999), 505 and the frame's milliseconds. ModMessagem gives it its sign.
            PosXMessagem += ModMessagem * (int)RegraDe3(tsMoveMessagem.Milliseconds, 505f, gameTime.ElapsedGameTime.Milliseconds);

            // Keeps the panel between fully hidden at -500 and shown at 5.
            PosXMessagem = (int)MathHelper.Clamp(PosXMessagem, -500f, 5f);

           
        }

        //Atualiza estado Playing
        void UpdatePlayingNormal(GameTime gameTime)
        {
            ImageManager.UpdateAnim(gameTime);

            int x, y, i;

            TempoPassado += gameTime.ElapsedGameTime.Milliseconds;

            // Clicks are read only when the mouse state changed. A click on the Missao area opens
            // the mission screen and returns at once, skipping all other input and the tick for
            // this frame.
            if (input.MouseChanged())
            {

                if (input.MouseClicked(eMouseButton.Left) || input.MouseClicked(eMouseButton.Right))
                {
                    i = MousePool.UpdateMouse((int)GameStates.Playing, input.MouseState.X, input.MouseState.Y);
                    if (i == (int)ePlayOpcoes.Missao)
                    {
                        chamaDesceTelaQuest(GameStates.InicioMissao);
                        return;
                    }
                    // Any other click drops the piece, unless it is already falling fast.
                    if (!Mundo.Pa_Acelerado)
                    {
                        Sound.PlayEffect("cair", Sound.volInterface);
                        Mundo.movDesce();
                    }
                }
            }
            // On hover, the nearest diamond's index becomes a cell. testaPos answers 0 to 3 for a
            // shift or 4 for none, and the index moves by one x step (±LimiteX) or one y step (±1)
            // before the piece moves there.
            if (input.MouseMoved() && !Mundo.Pa_Acelerado)
            {
                i = MousePool.LosangoMaisPerto((int)GameStates.Playing, input.MouseState.X, input.MouseState.Y);
                Vector2 vetorMove = CalcTabuMouse(i);
                int y1 = Mundo.testaPos((int)vetorMove.X, (int)vetorMove.Y);
                if (y1 != 4)
                {
                    if (y1 == 0) i += Mundo.LimiteX;
                    if (y1 == 1) i -= Mundo.LimiteX;
                    if (y1 == 2) i++;
                    if (y1 == 3) i--;
                }

                vetorMove = CalcTabuMouse(i);
                Mundo.MovePosicao((int)vetorMove.X, (int)vetorMove.Y);
            }
            
            // Only one action runs per frame, the first that matches: buy (never in BlockMania),
            // cancel to the in-game menu, help, rewind, slow fall, quest, or else movement,
            // rotation and drop.
            if (Mundo.CenarioAtual is BlockMania == false && InputPool.AcaoComprar(false))
            {
                input.Acelerate = true;
                input.SetRepeatTimes(400, 400);
                chamaDesceTela(GameStates.Buy);
            }
            else if (InputPool.AcaoCancelar(false))
            {
                chamaDesceTela(GameStates.MenuInGame);
                GC.Collect();
            }
            else if (InputPool.AcaoAjuda(false))
            {
                // HowToPlay is given the current state so it can return to Playing.
                TelaPool.HowToPlay.EstadoOrigem = state;
                TelaPool.HowToPlay.Entrar(null);
                state = GameStates.HowTo;
            }
            else if (InputPool.AcaoVoltarTempo(false))
            {
                // Rewind works only when energiaBack is exactly 15. It then empties the energy and
                // rebuilds the carousel types for the restored piece.
                if (Mundo.energiaBack == 15)
                {
                    Mundo.CenarioAtual.voltarCenario();
                    CarrouselManager.alteraTipos(Mundo.Pa_Alterar, Mundo.PecaAtual[0].GetType());
                    Mundo.energiaBack = 0;
                }
            }
            else if (InputPool.AcaoDiminuirVelocidadeCaida(false))
            {
                // Slowing needs exactly 7. It halves VelCaida and sets the power to -1.
                if (Mundo.PoderDiminuirVelocidade == 7)
                {
                    Mundo.VelCaida /= 2;
                    Mundo.PoderDiminuirVelocidade = -1;
                }
            }
            else if (InputPool.AcaoQuest(false))
                chamaDesceTelaQuest(GameStates.InicioMissao);
            else
            {
               
                // Pad diagonals reuse the straight moves: TopRight is up, BottomLeft is down,
                // TopLeft is left and BottomRight is right. The first match in the chain wins.
                if (input.VerificaDigitalOuAnalogico(eDirection.Right, true))
                {
                    Mundo.movDir();
                        
                }
                else if (input.VerificaDigitalOuAnalogico(eDirection.Left, true))
                {
                    Mundo.movEsq();
                }
                else if (input.VerificaDigitalOuAnalogico(eDirection.Up, true))
                {
                    Mundo.movCima();
                }
                else if (input.VerificaDigitalOuAnalogico(eDirection.Down, true))
                {
                    Mundo.movBaixo();
                }
                else if (input.VerificaDigitalOuAnalogico(eDirection.TopRight, true))
                {
                    Mundo.movCima();
                }
                else if (input.VerificaDigitalOuAnalogico(eDirection.BottomLeft, true))
                {
                    Mundo.movBaixo();
                }
                else if (input.VerificaDigitalOuAnalogico(eDirection.TopLeft, true))
                {
                    Mundo.movEsq();
                }
                else if (input.VerificaDigitalOuAnalogico(eDirection.BottomRight, true))
                {
                    Mundo.movDir();
                }
                else if (InputPool.AcaoUp(true))
                {
                    Mundo.movCima();
                }
                else if (InputPool.AcaoDown(true))
                {
                    Mundo.movBaixo();
                }
                else if (InputPool.AcaoLeft(true))
                {
                    Mundo.movEsq();
                }
                else if (InputPool.AcaoRight(true))
                {
                    Mundo.movDir();
                }

                // A running turn takes priority over starting a new one. Both branches finish a
                // right turn with MudarPeca, although the increment signs are opposite in the two.
                if (rotationAngle != 0)
                {
                    if (Mundo.PecaAtual.Length == 1)
                    {
                        // For a single cell the carousel keeps turning until its angle is under
                        // 0.05; then the piece changes and the carousel is centred again.
                        if (Math.Abs(CarrouselManager.RotationAngle) >= .05)
                        {
                            CarrouselManager.rotacionaIncremental(rotationIncrement);
                        }
                        else
                        {
                            if (rotationIncrement < 0)
                                Mundo.MudarPeca();
                            else
                                Mundo.MudarPecaCont();
                            CarrouselManager.centralizaCarrossel();
                            rotationAngle = 0;
                        }
                    }
                    else
                    {
                        // For a multi-cell piece rotationAngle moves 0.1 per frame until its size
                        // reaches 1, about ten frames, which DesenhaPecaCaindo draws as a quarter
                        // turn.
                        if (Math.Abs(rotationAngle) < 1)
                        {
                            rotationAngle += rotationIncrement;
                        }
                        else
                        {
                            if (rotationIncrement > 0)
                                Mundo.MudarPeca();
                            else
                                Mundo.MudarPecaCont();
                            rotationAngle = 0;
                        }
                    }
                }

                else if (InputPool.AcaoGiroDir(true))
                {
                    AtualizaNumeroRotacoes();
                    Sound.PlayEffect( "carrossel2", Sound.volInterface);
                   
                    if (Mundo.PecaAtual.Length == 1)
                    {
                        // The carousel is nudged in the same frame the turn starts.
                        rotationAngle = rotationIncrement = -.1f;
                        CarrouselManager.rotacionaIncremental(-.1f);
                    }
                    else
                        rotationAngle = rotationIncrement = .1f;

                }
                else if (InputPool.AcaoGiroEsq(true))
                {
                    AtualizaNumeroRotacoes();
                    Sound.PlayEffect("carrossel2", Sound.volInterface);
                   
                    if (Mundo.PecaAtual.Length == 1)
                    {
                        rotationAngle = rotationIncrement = .1f;
                        CarrouselManager.rotacionaIncremental(.1f);
                    }
                    else
                        rotationAngle = rotationIncrement = -.1f;

                }

                // Confirm is checked even in a frame that moved or turned, so a piece can move and
                // drop together.
                if (InputPool.AcaoConfirma(false) && !Mundo.Pa_Acelerado)
                {
                    Sound.PlayEffect("cair", Sound.volInterface);
                    Mundo.movDesce();
                }
            }
            // Smoke grows on enabled IFumaceador buildings. Transition counts up from 0 and stops
            // at -1 once past TP_ANIM. radius counts down from TP_ANIM to -1. In both grids -1
            // means idle.
            for (x = ordemDec; x >= 0; x--)
            {
                for (y = ordemDec; y >= 0; y--)
                {
                    if (Mundo.GetConstr(x, y) is IFumaceador && ((IFumaceador)Mundo.GetConstr(x, y)).Habilitado)
                        ((IFumaceador)Mundo.GetConstr(x, y)).IncrementaFumaca();

                    if (Transition[x, y] >= 0)
                    {
                        Transition[x, y] += (short)gameTime.ElapsedGameTime.Milliseconds;
                        if (Transition[x, y] > TP_ANIM)
                            Transition[x, y] = -1;
                    }
                    if (radius[x, y] >= 0)
                    {
                        radius[x, y] -= (short)gameTime.ElapsedGameTime.Milliseconds;
                        if (radius[x, y] < 0)
                            radius[x, y] = -1;
                    }
                }
            }


            AtualizaNoticias(gameTime);

            // Terrain and buildings under the piece are read before passaTick, so the landing code
            // sees the cells as they were before this tick.
            Peca[] posPeca = Mundo.PecaAtual;
            short count = (short)posPeca.Length;

            Texture2D[] spriteConstr = new Texture2D[count];
            Construcao[] psConstr = new Construcao[count];
            Terreno[] psTerra = new Terreno[count];

            for (x = count - 1; x >= 0; x--)
            {
                try
                {
                    // caiuX and caiuY are fields reused as scratch; here they hold the cell under
                    // part x.
                    psTerra[x] = Mundo.GetTerra(caiuX = Mundo.PosXReal(x), caiuY = Mundo.PosYReal(x));
                }
                catch
                {
                    Console.WriteLine("a");
                }
                psConstr[x] = Mundo.GetConstr(caiuX, caiuY);

                spriteConstr[x] = ImageManager.GetTexture(psConstr[x]);
            }

            // The landing effects below run only when passaTick returns false.
            if (!Mundo.passaTick())
            {
                // A combo of n greater than 1 shows txBlockX[n - 2]; for example two combos show
                // the first texture. VerificaBlock then raises and removes it.
                if (Mundo.CenarioAtual is BlockMania && Construcao.nroCombos > 1)
                {
                    sobeBlock block = new sobeBlock();
                    block.altura = 0f;
                    block.imagem = txBlockX[Construcao.nroCombos - 2];
                    block.origem = new Vector2();
                    block.origem.X = OFFSET_X + (Mundo.Pa_Y - Mundo.Pa_X) * PASSO_X + 23;
                    block.origem.Y = (Mundo.Pa_X + Mundo.Pa_Y) * PASSO_Y + 127 + 30;
                    listBlocks.Add(block);
                }
                bool tocaRio = false, upaPoluicao = false;
                for (x = count - 1; x >= 0; x--)
                {
                    if (psTerra[x] != null && psTerra[x].Tipo == eTipoTerreno.Rio)
                        tocaRio = true;

                    // The landed cell is the piece origin plus the part's offset.
                    caiuX = Mundo.Pa_X + posPeca[x].ModX;
                    caiuY = Mundo.Pa_Y + posPeca[x].ModY;

                    // A part landing on a building of its own type whose Nivel is not 1 starts the
                    // level-up animation and the levelUp sound.
                    if (psConstr[x] != null && psConstr[x].GetType() == posPeca[x].GetType() && psConstr[x].Nivel != 1)
                    {
                        upaPoluicao = true;
                        Transition[caiuX, caiuY] = 0;
                   }

                    if (Mundo.CenarioAtual is BlockMania == false)
                    {
                        // A Policia, Hospital or Escola landing on its own type lights every cell
                        // within its Raio in steps (a diamond) by setting the cell's radius timer
                        // to TP_ANIM. The cast reads Raio through Prefeitura.
                        if (posPeca[x] is Policia || posPeca[x] is Hospital || posPeca[x] is Escola)
                            if (Mundo.GetConstr(caiuX, caiuY) != null && Mundo.GetConstr(caiuX, caiuY).GetType() == posPeca[x].GetType())
                            {
                                var raio = ((Prefeitura)Mundo.GetConstr(caiuX, caiuY)).Raio;
                                // The first pair of loops covers the left half and the centre
                                // column, the second the right half. With Raio 1 at (4,4) the
                                // marked cells are (3,4), (4,3), (4,4), (4,5) and (5,4). The
                                // bounds test clips the diamond at the board edges.
                                for (int affX = -raio; affX <= 0; affX++)
                                {
                                    for (int h = -raio - affX, hMax = raio + affX; h <= hMax; h++)
                                    { 
                                        var x2 = caiuX + affX;
                                        var y2 = caiuY + h;
                                        if (x2 >= 0 && x2 <= Mundo.LimiteX - 1 && y2 >= 0 && y2 <= Mundo.LimiteY - 1)
                                            radius[x2, y2] = TP_ANIM; }
                                }
                                for (int affX = 1; affX <= raio; affX++)
                                {
                                    for (int h = -raio + affX, hMax = raio - affX; h <= hMax; h++)
                                    {
                                        var x2 = caiuX + affX;
                                        var y2 = caiuY + h;
                                        if (x2 >= 0 && x2 <= Mundo.LimiteX - 1 && y2 >= 0 && y2 <= Mundo.LimiteY - 1)
                                            radius[x2, y2] = TP_ANIM;
                                    }
                                }
                            }
                    }
                    
                    // Both pools get an animation for every landed cell; DesenhaConstrucao chooses
                    // which of them to show.
                    AnimePool.AdicionarAnimacao(caiuX, caiuY);
                    AnimePool_RioSujo.AdicionarAnimacao(caiuX, caiuY);
                }

                if (tocaRio)
                    Sound.PlayEffect("pecaAgua", Sound.volInterface);
                
                if (upaPoluicao)
                    Sound.PlayEffect("levelUp", Sound.volInterface);

                // The carousel is refreshed for the new current piece before missions and
                // disasters are checked.
                CarrouselManager.alteraTipos(Mundo.Pa_Alterar, Mundo.PecaAtual[0].GetType());

                VerificaNovaMissao();


                if (Mundo.OcorreuDesastre)
                    EntrarTerremoto();
            }
        }

        /// <summary>
        /// Reverses the PlayingAddObj index. On a 9x9 board, 21 gives (2, 3).
        /// </summary>
        private Vector2 CalcTabuMouse(int idx)
        {
            return new Vector2(idx / Mundo.LimiteX, idx % Mundo.LimiteY);
        }

        private void EntrarTerremoto()
        {
            // In BlockMania a disaster shows the level-clear screen instead of the earthquake
            // screen.
            if (Mundo.CenarioAtual is BlockMania)
            {
                TelaPool.Blockmania_LevelClear.Entrar(null);
                state = GameStates.BlockMania_LevelComplete;
            }
            else
            {
                TelaPool.Terremoto.Entrar(null);
                state = GameStates.Terremoto;
            }
        }

        /// <summary>
        /// Metodo responsável por atualizar as noticias e associar se existir noticia para o evento do
        /// jogador.
        /// </summary>
        /// <param name="gameTime"></param>
        private void AtualizaNoticias(GameTime gameTime)
        {
            // ChaveAcesso latches the countdown. TimeNotiRest is loaded from Duracao only on the
            // first frame of a news item and is released once it reaches zero.
            if (ChaveAcesso && TimeNotiRest <= 0)
                ChaveAcesso = false;

            if (NoticiaAtual != null)
            {
                TempoSemNoticia = 0;
                if(!ChaveAcesso)
                    TimeNotiRest = NoticiaAtual.Duracao;
                ChaveAcesso = true;
                TimeNotiApar = NoticiaAtual.Duracao;
                TimeNotiRest -= gameTime.ElapsedGameTime.Milliseconds;

                // Tutorial news never expires here. A non-tutorial item is dropped when its time
                // runs out, after being flagged as a tutorial if SetarTutorial is set.
                if (TimeNotiRest <= 0 && NoticiaAtual.IsTutorial == false)
                {
                    if (NoticiaAtual.SetarTutorial)
                        NoticiaAtual.IsTutorial = true;
                    NoticiaAtual = null;
                }
            }
            else if ((PosXMessagem == MIN_POS_X_MESSAGEM && TempoSemNoticia > NOTICIA_INTERVALO) || PosXMessagem == MIN_POS_X_MESSAGEM && Mundo.CenarioAtual is Level1)
            {
                NoticiaAtual = Mundo.LerNoticia();
                if (NoticiaAtual != null)
                {
                    TimeNotiRest = NoticiaAtual.Duracao;
                    NoticiaMensagem = NoticiaAtual.Mensagem;
                }
            }
            else
            {
                // TempoSemNoticia grows only while no news is shown, and is reset to 0 while an
                // item is shown.
                TempoSemNoticia += gameTime.ElapsedGameTime.Milliseconds;
            }
        }

        private void VerificaBlock(GameTime gt)
        {
            if (Mundo.CenarioAtual is BlockMania)
            {
                for (int i = 0; i < listBlocks.Count; ++i)
                {
                    sobeBlock bl = listBlocks[i];
                    // Each listed block's altura is advanced by RegraDe3 over tsTempoBlock, altMax
                    // and the frame's ticks. A block is removed once it passes altMax.
                    bl.altura += RegraDe3(tsTempoBlock.Ticks, altMax, gt.ElapsedGameTime.Ticks);
                    if (listBlocks[i].altura > altMax)
                        listBlocks.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// tempoCenario always accumulates. With a time limit, tempoLimite counts down, and once it
        /// is negative the game ends: cenPadrao counts as VenceuQuick, which is a win, and any
        /// other scenario as Perdeu. UpdatePlaying then picks the screen.
        /// </summary>
        private static void VerificaTempo(GameTime gt)
        {
            Mundo.tempoCenario = Mundo.tempoCenario.Add(gt.ElapsedGameTime);
            if (Mundo.limiteDeTempo)
            {
                Mundo.tempoLimite = Mundo.tempoLimite.Subtract(gt.ElapsedGameTime);
                if (Mundo.tempoLimite.Ticks < 0)
                {
                    Mundo.Motivo = Mundo.Textos.GetString(eStrings.TimeOver);
                    if (Mundo.CenarioAtual is cenPadrao)
                        Mundo.EstadoJogo = eEventoJogo.VenceuQuick;
                    else
                        Mundo.EstadoJogo = eEventoJogo.Perdeu;
                    Mundo.AnalizaEstastisticas();
                }
            }
        }

        #endregion


        #region DESENHA

        internal void DrawPlaying(Viewport vpResize)
        {
            // The floor starts at 468,134. Each tile steps one cell down-left, and after every
            // LimiteX tiles a new row starts one cell down-right of the previous row's start.
            BeginResizeBatch(vpResize);

            int localtop = 134;
            int localleft = 468;

            int deslX = 0;
            int deslY = 0;

            //Terrenos
            for (int tmp = Mundo.LimiteX * Mundo.LimiteY - 1; tmp >= 0; tmp--)
            {
                spriteBatch.Draw(TxBloco, new Vector2(localleft + deslX, localtop + deslY + OffsetY), Color.White);
                deslX -= PASSO_X;
                deslY += PASSO_Y;

                if (tmp % Mundo.LimiteX == 0)
                {
                    localleft += PASSO_X;
                    localtop += PASSO_Y;
                    deslX = 0;
                    deslY = 0;
                }
            }

            EndResizeDraw();

            int x1, y1;

            // The two passes visit every cell with x1 + y1 from 0 up to 2 * ordemDec, back to
            // front. The first covers sums below ordemDec and the second covers sums from ordemDec
            // to 2 * ordemDec, so buildings in front overlap those behind. Each cell gets its own
            // batch.
            for (int diagonal = 0; diagonal < ordemDec; ++diagonal)
            {
                for (y1 = diagonal; y1 >= 0; --y1)
                {
                    x1 = diagonal - y1;
                    BeginResizeBatch(vpResize);
                    DesenhaSprites(x1, y1);
                    EndResizeDraw();
                }
            }

            for (int diagonal = 0; diagonal <= ordemDec; ++diagonal)
            {
                for (int countDown = ordemDec - diagonal; countDown >= 0; --countDown)
                {
                    x1 = ordemDec - countDown;
                    y1 = countDown + diagonal;
                    BeginResizeBatch(vpResize);
                    DesenhaSprites(x1, y1);
                    EndResizeDraw();
                }
            }

            BeginResizeBatch(vpResize);
            DesenhaPecaCaindo();
            DesenhaBlock();
            EndResizeDraw();
        }

        /// <summary>
        /// Only in SelecionarCampanha is the board drawn into vpResize; EndResizeDraw restores
        /// vpPadrao. Viewport is a struct, so the height clamp changes only this copy.
        /// </summary>
        void BeginResizeBatch(Viewport vpResize)
        {
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            if (state == GameStates.SelecionarCampanha)
            {
                if (vpResize.Height < 0)
                    vpResize.Height = 0;
                GraphicsDevice.Viewport = vpResize;
            }


        }

        void EndResizeDraw()
        {
            spriteBatch.End();

            if (state == GameStates.SelecionarCampanha)
            {
                GraphicsDevice.Viewport = vpPadrao;
            }
        }

        private void DesenhaPecaCaindo()
        {

            if (state != GameStates.Playing)
                return;

            // A single-cell piece is shown as the carousel, centred on the cell's height by half
            // the texture height.
            if (Mundo.PecaAtual.Length == 1)
            {
                int i = 0;
                if (state == GameStates.Playing)
                    CarrouselManager.desenhaCarrossel(OFFSET_X + (Mundo.PosYReal(i) - Mundo.PosXReal(i)) * PASSO_X + ALTURA_BLOCO, OffsetY + (Mundo.PosXReal(i) + Mundo.PosYReal(i)) * PASSO_Y + (int)(Mundo.Pa_Altura - 50) + 127 - ImageManager.getTexture(Mundo.PecaAtual[i]).Height / 2);
                
            }
            else
            {
                int temPecaI;

                // Scans the 3x3 cells around the piece origin and draws each falling part found
                // there.
                for (int i = -1; i <= 1; ++i)
                {
                    for (int j = -1; j <= 1; ++j)
                    {
                        temPecaI = Mundo.TemPecaCaindo(Mundo.Pa_X + j, Mundo.Pa_Y + i);

                        if (temPecaI != -1)
                        {
                            Construcao c = (Construcao)Mundo.PecaAtual[temPecaI];

                            int ix, jx;

                            // The angle is rotationAngle times -π/2, so a value of ±1 is a quarter
                            // turn.
                            double angSin = Math.Sin(-MathHelper.PiOver2 * rotationAngle);
                            double angCos = Math.Cos(-MathHelper.PiOver2 * rotationAngle);

                            // ix and jx are the part's offsets along the screen's vertical and
                            // horizontal diagonals. At angle 0 (sin 0, cos 1) the position reduces
                            // to the static projection, 44 * (y - x) across and 22 * (x + y) down.
                            ix = c.ModX + c.ModY;
                            jx = c.ModY - c.ModX;
                            ImageManager.drawConstrCaindo(ref spriteBatch, c.GetType(), 
                                (int)(464 + (Mundo.Pa_Y - Mundo.Pa_X + angSin * ix + angCos * jx) * 44),
                                (int)(OffsetY + ((Mundo.Pa_X + Mundo.Pa_Y + angSin * (-jx) + angCos * ix) * 22 + (Mundo.Pa_Altura - 50) + 127 - ImageManager.getTexture(c).Height)));
                        }
                    }
                }
            }

        }

        private void DesenhaSprites(int i, int j)
        {
            Construcao constr = Mundo.GetConstr(i, j);
            Terreno terra;
            int peca = Mundo.TemPecaCaindo(i, j);

            // The cell under a falling part is tinted green only if the terrain is Compativel and
            // the cell is empty or its building accepts the piece; otherwise it is red. Cor is a
            // shared field, so the building and the light column drawn next reuse this tint.
            if (peca != -1 && state == GameStates.Playing)
            {
                if ((terra = Mundo.GetTerra(i, j)) != null)
                {
                    if (Mundo.GetConstrAtual(peca).compativelTerra(Mundo.GetTerra(i, j)) == eCompTerra.Compativel)
                    {
                        if (Mundo.GetConstr(i, j) == null || Mundo.GetConstr(i, j).compativelConstr(Mundo.GetConstrAtual(peca)))
                            Cor = Color.Green;
                        else
                            Cor = Color.Red;
                    }
                    else
                        Cor = Color.Red;
                    ImageManager.DrawTerreno(ref spriteBatch, terra.Tipo, OFFSET_X + (j - i) * PASSO_X, OffsetY + (i + j) * PASSO_Y + alturaTotal + 127 - ImageManager.getAlturaTerreno(terra.Tipo), Cor);
                }

                if (constr != null)
                {
                    if (Mundo.PecaAtual[peca] is Construcao)
                    {
                        if (Mundo.GetConstrAtual(peca).compativelConstr(constr))
                            Cor = Color.Green;
                        else
                            Cor = Color.Red;
                    }
                    DesenhaConstrucao(i, j, ref constr);
                    if (constr is IFumaceador && ((IFumaceador)constr).Habilitado)
                        DesenhaFumaca(i, j, (IFumaceador)constr);
                    if (Transition[i, j] != -1)
                        _desenhaLevelUp(i,j);

                }

                if (lightColumnEnabled)
                {
                    DrawLightColumn(peca, Cor);

                }
            }
            else
            {
                // Other cells start from the radius glow of CalculaCor.
                Color aux = CalculaCor(i, j);
                Cor = aux;

                if (SaltoPool.Pulando && constr != null)
                {
                    // While a jump runs, brightness starts at 200 and RegraDe3 adds a share of 55
                    // from this cell's jump height.
                    byte cor = (byte)(200f + RegraDe3(SaltoPool.AlturaPulo, 55f, SaltoPool.GetAlturaPulo(i, j)));
                    Cor = new Color(cor, cor, cor);
                }

                if ((terra = Mundo.GetTerra(i, j)) != null)
                {
                    ImageManager.DrawTerreno(ref spriteBatch, terra.Tipo, OFFSET_X + (j - i) * PASSO_X, OffsetY + (i + j) * PASSO_Y + alturaTotal + 127 - ImageManager.getAlturaTerreno(terra.Tipo), Cor);
                }
                // Cor goes back to the glow, so the jump greying touches only the terrain.
                Cor = aux;
                if (constr != null)
                {
                    if (state == GameStates.Playing)
                    {
                        // A building one step in front of a falling part gets transparente's alpha
                        // so it does not hide the piece. The cells in front are those at (+1, 0),
                        // (+1, +1) and (0, +1).
                        for (peca = Mundo.PecaAtual.Length - 1; peca >= 0; peca--)
                        {
                            int diffX = i - Mundo.PosXReal(peca);
                            int diffY = j - Mundo.PosYReal(peca);
                            if (diffX == 1)
                            {
                                if (diffY == 0 || diffY == 1)
                                {
                                    Cor = new Color(Cor.R, Cor.G, Cor.B, transparente.A);
                                    break;
                                }
                            }
                            else if (diffY == 1 && diffX == 0)
                            {
                                Cor = new Color(Cor.R, Cor.G, Cor.B, transparente.A);
                                break;
                            }
                        }
                    }
                    DesenhaConstrucao(i, j, ref constr);
                    if (constr is IFumaceador && ((IFumaceador)constr).Habilitado)
                        DesenhaFumaca(i, j, (IFumaceador)constr);
                    if (Transition[i, j] != -1)
                        _desenhaLevelUp(i, j);

                }
            }
        }

        #endregion

        #region AUX

        /// <summary>
        /// calcula a cor de uma posição de acordo com o efeito de raio ativo nela.
        /// </summary>
        /// <param name="x">posição x no mapa de cidade</param>
        /// <param name="y">posição y no mapa de cidade</param>
        /// <returns>a cor calculada</returns>
        Color CalculaCor(int x, int y)
        {
            Color cor = Color.White;
            // Only blue varies; red and green stay at 255. The two halves of TP_ANIM use mirrored
            // formulas, the first subtracting from 255.
            if (radius[x, y] >= 0)
            {
                byte valor;
                if (radius[x, y] < TP_ANIM / 2)
                    valor = (byte)(255f - RegraDe3(TP_ANIM / 2, 255f, radius[x, y]));
                else
                    valor = (byte)RegraDe3(TP_ANIM / 2, 255f, radius[x, y] - TP_ANIM / 2);
                cor = new Color(255, 255, valor);
            }
            return cor;
        }

        /// <summary>
        /// desenha uma construção na tela usando sprites
        /// </summary>
        /// <param name="i">posição x no mapa, atualmente subtraida para o canto superior do mapa</param>
        /// <param name="j">posição y no mapa, atualmente subtraida para o canto superior do mapa</param>
        /// <param name="constr">construção a ser desenhada</param>
        private void DesenhaConstrucao(int i, int j, ref Construcao constr)
        {
            // Works on a copy of Cor, so the alpha cap below does not leak into later cells.
            Color corAux = Cor;
            var anim = AnimePool.GetAnimacao(i, j);
            if (anim != null)
            {
                var rect = anim.RectAtual();
                Vector2 pos = PosicaoConstr(i, j, rect.Height);
                var anim2 = AnimePool_RioSujo.GetAnimacao(i, j);
                // Over a dirty river an animated building gets the dirty frame as well. When the
                // river is very dirty the dirty frame is drawn first. When it is a little dirty
                // the clean frame is drawn, then the dirty frame with alpha capped by
                // RioPoucoSujoTransp.
                if (anim2 != null && Mundo.RioPoucoSujo())
                {
                    if (Mundo.RioMuitoSujo())
                        spriteBatch.Draw(anim2.Textura,
                                        pos,
                                        rect,
                                        corAux);

                    if (Mundo.RioPoucoSujo())
                    {
                        spriteBatch.Draw(anim.Textura,
                                                    pos,
                                                    rect,
                                                    corAux);
                        corAux.A = Math.Min(Mundo.RioPoucoSujoTransp(), corAux.A);
                        spriteBatch.Draw(anim2.Textura,
                                        pos,
                                        rect,
                                        corAux);
                    }
                }
                else
                    spriteBatch.Draw(anim.Textura,
                                     pos,
                                     rect,
                                     corAux);

            }
            else
            {
                // Without an animation, the static texture's height sets the draw position.
                Vector2 pos2 = PosicaoConstr(i, j, ImageManager.GetTexture(constr).Height);
                ImageManager.drawConstr(ref spriteBatch, ref constr, (int)pos2.X, (int)pos2.Y, corAux);
            }

            
        }
        #endregion
    }

}
