/*
 * Runs the options screen: a board with a sound on/off toggle, music and effects volume bars and a
 * back item, driven by keyboard and mouse. The constructor loads the sprites and places the board
 * bottom-centred on a 1024x720 layout with CalcDesloc. It then derives every item position and
 * mouse rectangle from that offset, so CalcDesloc must run first. Each OnUpdate maps mouse hover
 * or keys to IdxOpcaoSel and steps volumes by 0.1 within 0 to 1.5 through Sound, while OnDraw
 * renders the board scaled by Ratio. Entry picks a fade or board transition by where the screen
 * came from, Sair leaves the matching way, and the volumes are saved to the current profile when
 * the exit ends.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using PeldaDor.Mouse;
using GameCore;
using GameLib;
#endregion

namespace CityRain
{
    class OptionsMenu : TelaCityRain, ITelaPlaca
    {
        #region Declaracoes
        #region Sprites e info das Opcoes
        /// <summary>
        /// Label sprites indexed by eOpcoes; OnDraw draws only the one for the selected option.
        /// </summary>
        Texture2D[] TxOpcoes;
        /// <summary>
        /// First index picks the off (0) or on (1) sprite and equals FlagSound; the second is 1
        /// when the Sound item is selected.
        /// </summary>
        Texture2D[,] TxOpcoesOnOff;
        /// <summary>
        /// First index 0 is the volume bar, which is cropped by RectSom; 1 is the sprite drawn
        /// beside it. The second index is 1 when that row is selected.
        /// </summary>
        Texture2D[,] TxOpcoesVolume;

        Vector2[] OpcoesPos;
        /// <summary>
        /// Only the Sound row is filled; the second index is FlagSound, so the off and on sprites
        /// can sit at different places.
        /// </summary>
        Vector2[,] OpcoesPosOnOff;
        /// <summary>
        /// Filled only for the Music and Effects rows. Column 0 holds the bar position and column 1
        /// the position of the second volume sprite.
        /// </summary>
        Vector2[,] OpcoesPosVolume;
        #endregion

        #region Besteiras
        /// <summary>
        /// True only while the fade in OptionsMenu_OnIniciarEntrada saves its state; OnDraw then
        /// draws the city background even outside the Normal state.
        /// </summary>
        bool PrepararFoto;
        /// <summary>
        /// 1 means sound on and 0 means off. Compared against NAO_SELECIONADO/SELECIONADO, it also
        /// indexes TxOpcoesOnOff and OpcoesPosOnOff.
        /// </summary>
        int FlagSound = 1;
        /// <summary>
        /// Music and effects volumes kept while sound is off, so turning it back on can restore
        /// them.
        /// </summary>
        float MemoriaMusic;
        float MemoriaEffects;
        #endregion
        #endregion


        #region Input
        InputHandler InputBaixoNivel;

        enum eOpcoes { Sound, Music, Effects, Back, TOTAL };
        const int MOUSE_STATE = 0;
        /// <summary>
        /// -1 means no item is selected; any other value is an eOpcoes index from 0 (Sound) to 3
        /// (Back).
        /// </summary>
        internal int IdxOpcaoSel;
        /// <summary>
        /// Milliseconds the left button has been held since the last volume step or release.
        /// </summary>
        int TempoPassado;
        /// <summary>
        /// Hold time needed before the next repeated step: TEMPO_INICIAR_REPETICAO at first, then
        /// TEMPO_CONTINUAR_REPETICAO.
        /// </summary>
        int TempoRepetir;

        const float RATIO_NORMAL = 1.2f;
        const int TEMPO_INICIAR_REPETICAO = 200;
        const int TEMPO_CONTINUAR_REPETICAO = 100;
        #endregion

        #region Recs Mouse
        /// <summary>
        /// Mouse rectangle ids start at 100, so they never clash with the eOpcoes ids 0 to 3 that
        /// share the same mouse state. OnUpdate tells them apart with a &gt;= 100 test.
        /// </summary>
        const int DIMINUI_VOLUME_MUSIC = 100;
        const int AUMENTA_VOLUME_MUSIC = 101;
        const int DIMINUI_VOLUME_EFFECTS = 102;
        const int AUMENTA_VOLUME_EFFECTS = 103;

        const int NAO_SELECIONADO = 0;
        const int SELECIONADO = 1;

        const int FULLSCREEN_DESATIVO = 0;
        const int FULLSCREEN_ATIVO = 1;

        const int ESPACO = 25;
        MouseControl MousePool;
        #endregion






        #region Variables and Properties
        PlacasTrans TelaVoltaMainMenu;
        TransicaoFade FadeMenuInGame;
        /// <summary>
        /// Null when the screen was opened with no origin; Sair then fades back to the in-game menu
        /// instead of going to the main menu.
        /// </summary>
        TelaCityRain OrigemReal;

        /// <summary>
        /// Top-left corner of the board in the 1024x720 layout, set by CalcDesloc.
        /// </summary>
        public int Placa_Desc_X { get; set; }
        public int Placa_Desc_Y { get; set; }
        public Texture2D TxPlacaPrincipal { get; set; }
        #endregion



        
        /// <summary>
        /// Loads textures, computes positions and mouse areas, and hooks the entry and exit events;
        /// the selection stays -1 until entry sets it.
        /// </summary>
        internal OptionsMenu(CityRain game): base(game)
        {
            InputBaixoNivel = game.input;

            TxOpcoes = new Texture2D[4];
            TxOpcoesOnOff = new Texture2D[2, 2];
            TxOpcoesVolume = new Texture2D[2, 2];

            OpcoesPos = new Vector2[4];
            OpcoesPosOnOff = new Vector2[4, 2];
            OpcoesPosVolume = new Vector2[4, 2];

            EstadoJogo = GameStates.Options;

            TxPlacaPrincipal = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\placa_options"));

            TxOpcoes[(int)eOpcoes.Sound] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\S_Sound"));
            TxOpcoes[(int)eOpcoes.Music] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\S_Music"));
            TxOpcoes[(int)eOpcoes.Effects] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\S_Effects"));
            TxOpcoes[(int)eOpcoes.Back] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\S_Back"));

            TxOpcoesOnOff[0, 0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\off"));
            TxOpcoesOnOff[0, 1] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\s_off"));
            TxOpcoesOnOff[1, 0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\on"));
            TxOpcoesOnOff[1, 1] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\s_on"));

            TxOpcoesVolume[0, 0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\v_sound"));
            TxOpcoesVolume[0, 1] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\sv_sound"));
            TxOpcoesVolume[1, 0] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\v_v"));
            TxOpcoesVolume[1, 1] = Content.Load<Texture2D>(Mundo.Textos.GetSprite("OptionsMenu\\s_v_v"));

            // Posiciona a placa de acordo com o seu tamanho
            CalcDesloc();


            // Início das Opções
            Vector2 ptA = PosSprites.GetVector(ePosSprites.OptionsMenu_Sound);
            OpcoesPos[(int)eOpcoes.Sound] = new Vector2(Placa_Desc_X + ptA.X, Placa_Desc_Y + ptA.Y);


            Vector2 ptB = PosSprites.GetVector(ePosSprites.OptionsMenu_Music);
            OpcoesPos[(int)eOpcoes.Music] = new Vector2(Placa_Desc_X + ptB.X, Placa_Desc_Y  + ptB.Y);

            Vector2 ptC = PosSprites.GetVector(ePosSprites.OptionsMenu_Effects);
            OpcoesPos[(int)eOpcoes.Effects] = new Vector2(Placa_Desc_X + ptC.X, Placa_Desc_Y + ptC.Y);

            Vector2 ptD = PosSprites.GetVector(ePosSprites.OptionsMenu_Back);
            OpcoesPos[(int)eOpcoes.Back] = new Vector2(Placa_Desc_X + ptD.X, Placa_Desc_Y + ptD.Y);

            Vector2 ptE = PosSprites.GetVector(ePosSprites.OptionsMenu_OffSound);
            // The on/off sprite sits to the right of the Sound label: its width plus ESPACO past
            // the PosSprites point.
            OpcoesPosOnOff[(int)eOpcoes.Sound, NAO_SELECIONADO] = new Vector2(Placa_Desc_X + ptE.X + TxOpcoes[(int)eOpcoes.Sound].Width + ESPACO, Placa_Desc_Y + ptE.Y);
            Vector2 ptF = PosSprites.GetVector(ePosSprites.OptionsMenu_OnSound);
            OpcoesPosOnOff[(int)eOpcoes.Sound, SELECIONADO] = new Vector2(Placa_Desc_X + ptF.X + TxOpcoes[(int)eOpcoes.Sound].Width + ESPACO, Placa_Desc_Y + ptF.Y);

            int AjustePosSom = 100;
            // The Effects row reuses the Music label width, so both bars line up in the same
            // column.
            OpcoesPosVolume[(int)eOpcoes.Music, NAO_SELECIONADO] = new Vector2(Placa_Desc_X + 137 + TxOpcoes[(int)eOpcoes.Music].Width + ESPACO + AjustePosSom, Placa_Desc_Y + 189);
            OpcoesPosVolume[(int)eOpcoes.Effects, NAO_SELECIONADO] = new Vector2(Placa_Desc_X + 137 + TxOpcoes[(int)eOpcoes.Music].Width + ESPACO + AjustePosSom, Placa_Desc_Y + 287);

            OpcoesPosVolume[(int)eOpcoes.Music, SELECIONADO] = new Vector2(Placa_Desc_X + 152 + TxOpcoes[(int)eOpcoes.Music].Width + ESPACO + AjustePosSom, Placa_Desc_Y + 229);
            OpcoesPosVolume[(int)eOpcoes.Effects, SELECIONADO] = new Vector2(Placa_Desc_X + 152 + TxOpcoes[(int)eOpcoes.Music].Width + ESPACO + AjustePosSom, Placa_Desc_Y + 327);

            ConfigurarMouse();
            // Nothing is selected until OptionsMenu_OnIniciarEntrada sets the Sound item.
            IdxOpcaoSel = -1;





            TelaVoltaMainMenu = new PlacasTrans(game, PlacasTrans.eOperacao.Entrando);
            FadeMenuInGame = new TransicaoFade(game);

            OnIniciarEntrada += new OnEvento(OptionsMenu_OnIniciarEntrada);
            OnFimSaida += new OnEvento(OptionsMenu_OnFimSaida);
        }

        /// <summary>
        /// Aligns the board's bottom edge with y 720 and centres it across 1024. For example, a
        /// 600x500 texture gives X = 212 and Y = 220.
        /// </summary>
        public void CalcDesloc()
        {
            Placa_Desc_Y = 720 - TxPlacaPrincipal.Height;
            Placa_Desc_X = (1024 - TxPlacaPrincipal.Width) / 2;
        }

        /// <summary>
        /// Registers every clickable area in one mouse state: four 14x13 volume buttons (minus at
        /// +2, plus at +47) on the music and effects rows, then the areas for the four items, each
        /// tagged with its id.
        /// </summary>
        void ConfigurarMouse()
        {
            MousePool = new MouseControl();
            MousePool.CriaState(MOUSE_STATE);

            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 102 + TxOpcoes[1].Width + ESPACO + 2, Placa_Desc_Y + 192 + 12 + 4, 14, 13), DIMINUI_VOLUME_MUSIC);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 102 + TxOpcoes[1].Width + ESPACO + 47, Placa_Desc_Y + 192 + 12 + 4, 14, 13), AUMENTA_VOLUME_MUSIC);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 102 + TxOpcoes[1].Width + ESPACO + 2, Placa_Desc_Y + 240 + 12 + 4, 14, 13), DIMINUI_VOLUME_EFFECTS);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 102 + TxOpcoes[1].Width + ESPACO + 47, Placa_Desc_Y + 240 + 12 + 4, 14, 13), AUMENTA_VOLUME_EFFECTS);

            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 102 - 50, Placa_Desc_Y + 132 - 10, TxOpcoes[(int)eOpcoes.Sound].Width + TxOpcoesOnOff[1, 0].Width + ESPACO + 60, TxOpcoes[(int)eOpcoes.Sound].Height + 20), (int)eOpcoes.Sound);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 102, Placa_Desc_Y + 192 - 10, TxOpcoes[(int)eOpcoes.Music].Width + TxOpcoesVolume[0, 0].Width + ESPACO, TxOpcoes[(int)eOpcoes.Music].Height + 27), (int)eOpcoes.Music);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 102, Placa_Desc_Y + 240 - 10, TxOpcoes[(int)eOpcoes.Music].Width + TxOpcoesVolume[0, 0].Width + ESPACO, TxOpcoes[(int)eOpcoes.Music].Height + 27), (int)eOpcoes.Effects);
            MousePool.AddRect(MOUSE_STATE, new Rectangle(Placa_Desc_X + 410, Placa_Desc_Y + 428, 213, 47), (int)eOpcoes.Back);
        }

  

        /// <summary>
        /// Resets the selection and the repeat timers on every entry. A null Origem means the
        /// screen came from the in-game menu, so it enters with a fade. Otherwise it leaves through
        /// the board transition back toward the main menu.
        /// </summary>
        void OptionsMenu_OnIniciarEntrada()
        {
            IdxOpcaoSel = (int)eOpcoes.Sound;
            Entrada = Saida = null;

            TempoPassado = 0;
            TempoRepetir = TEMPO_INICIAR_REPETICAO;

            if (Origem == null)
            {
                Entrada = FadeMenuInGame;
                PrepararFoto = true;
                // The state is saved between setting PrepararFoto and clearing it, so the city
                // background is drawn for that save even though the screen is not yet Normal.
                FadeMenuInGame.SalvaEstadoParaTx(GameStates.Options, GameStates.MenuInGame);
                PrepararFoto = false;
                OrigemReal = null;
                return;
            }

            // When the origin is a DemoPopUp, OrigemReal keeps its earlier value.
            if (!(Origem is DemoPopUp))
                OrigemReal = (TelaCityRain)Origem;

            Saida = TelaVoltaMainMenu;
        }

        /// <summary>
        /// Volumes are saved only once the exit transition ends, not on each change.
        /// </summary>
        void OptionsMenu_OnFimSaida()
        {
            SalvarConfProfiles();
        }

        /// <summary>
        /// The effects volume is stored as VolInterface, because the Effects row edits
        /// Sound.volInterface.
        /// </summary>
        static void SalvarConfProfiles()
        {
            Memoria.ProfileAtual.VolInterface = Sound.volInterface;
            Memoria.ProfileAtual.VolMusic = Sound.volMusic;
            Memoria.SaveInfo();
        }

        /// <summary>
        /// While the city background animates, the board scale comes from RegraDe3 over the
        /// background's RatioGeral and is capped at 1. So the board never draws larger than its
        /// texture; otherwise the scale is 1.
        /// </summary>
        public float Ratio()
        {
            if (TelaPool.FundoCidade.Animar)
                return Math.Min(1 + CityRain.RegraDe3(0.2f, -0.4f, RATIO_NORMAL - TelaPool.FundoCidade.RatioGeral), 1);
            return 1;
        }

        protected override void OnUpdate(GameTime gameTime)
        {

            int RecMouseSelecionado = -1;
            // No return follows, so the rest of this frame's input is still handled after Sair.
            if (InputPool.AcaoCancelar())
            {
                Sair();
            }


            if (InputPool.MoveuMouse() || InputBaixoNivel.MouseState.LeftButton == ButtonState.Pressed)
            {
                // A hit of 100 or more is a volume button. It only moves the selection to that
                // button's row and keeps the id for the click handling below. Any other result is
                // stored directly as the selected item.
                if (MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY) >= DIMINUI_VOLUME_MUSIC)
                {
                    RecMouseSelecionado = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);
                    if (RecMouseSelecionado == DIMINUI_VOLUME_MUSIC || RecMouseSelecionado == AUMENTA_VOLUME_MUSIC)
                    {
                        IdxOpcaoSel = (int)eOpcoes.Music;
                    }
                    else
                    {
                        if (RecMouseSelecionado == DIMINUI_VOLUME_EFFECTS || RecMouseSelecionado == AUMENTA_VOLUME_EFFECTS)
                        {
                            IdxOpcaoSel = (int)eOpcoes.Effects;
                        }
                    }
                }
                else
                {
                    IdxOpcaoSel = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);
                }

                // With sound off, the volume rows can't be selected by mouse and the selection
                // becomes -1.
                if (FlagSound == NAO_SELECIONADO)
                {
                    if (IdxOpcaoSel == (int)eOpcoes.Music || IdxOpcaoSel == (int)eOpcoes.Effects)
                    {
                        IdxOpcaoSel = -1;
                    }
                }
            }

            if (InputPool.AcaoUp())
            {
                IdxOpcaoSel--;
                // Wraps from Sound to Back; starting from -1, one press up selects Back and one
                // press down selects Sound.
                if (IdxOpcaoSel < (int)eOpcoes.Sound)
                {
                    IdxOpcaoSel = (int)eOpcoes.Back;
                }
            }
            else
            {
                if (InputPool.AcaoDown())
                {
                    IdxOpcaoSel++;
                    if (IdxOpcaoSel > (int)eOpcoes.Back)
                    {
                        IdxOpcaoSel = (int)eOpcoes.Sound;
                    }
                }
                else
                {
                    if (!InputPool.AcaoLeft(false))
                    {
                        if (InputPool.AcaoLeft(true))
                        {
                            // Volume changes by key are ignored while sound is off. Each step is
                            // 0.1, clamped to 0..1.5, and plays the menu sound at the new volume.
                            if (FlagSound == SELECIONADO)
                            {
                                if (IdxOpcaoSel == (int)eOpcoes.Music)
                                {
                                    Sound.volMusic = MathHelper.Clamp(Sound.volMusic - 0.1f, 0f, 1.5f);
                                    Sound.PlayEffect("mudarMenu", Sound.volMusic);
                                }
                                else
                                {
                                    if (IdxOpcaoSel == (int)eOpcoes.Effects)
                                    {
                                        Sound.volInterface = MathHelper.Clamp(Sound.volInterface - 0.1f, 0f, 1.5f);
                                        Sound.PlayEffect("mudarMenu", Sound.volInterface);
                                    }
                                }
                                Sound.aplicaSom();
                            }
                        }
                        else
                        {
                            if (!InputPool.AcaoRight(false) && InputPool.AcaoRight(true))
                            {
                                if (FlagSound == SELECIONADO)
                                {
                                    if (IdxOpcaoSel == (int)eOpcoes.Music)
                                    {
                                        Sound.volMusic = MathHelper.Clamp(Sound.volMusic + 0.1f, 0f, 1.5f);
                                        Sound.PlayEffect("mudarMenu", Sound.volMusic);
                                    }
                                    else
                                    {
                                        if (IdxOpcaoSel == (int)eOpcoes.Effects)
                                        {
                                            Sound.volInterface = MathHelper.Clamp(Sound.volInterface + 0.1f, 0f, 1.5f);
                                            Sound.PlayEffect("mudarMenu", Sound.volInterface);
                                        }
                                    }
                                    Sound.aplicaSom();
                                }
                            }
                        }
                    }
                }
            }
            
            // Confirm with nothing selected does nothing. Confirm on Music or Effects plays the
            // confirm sound but has no other case below.
            if(InputPool.AcaoConfirma() && IdxOpcaoSel != -1)
            {
                eOpcoes Opc = (eOpcoes)IdxOpcaoSel;
                // RecMouseSelecionado is not -1 only when the mouse is over a volume button this
                // frame; then the confirm sound is skipped.
                if (Opc != eOpcoes.Back && RecMouseSelecionado == -1)
                    Sound.TocarSomConfirma();
                switch (Opc)
                {
                    case eOpcoes.Sound:
                            // Toggles FlagSound between 1 and 0. For example, with music 0.8 and
                            // effects 0.5, the first confirm turns sound off, stores 0.8 and 0.5
                            // and sets both to 0. The next confirm goes 0 to 1 and restores them.
                            if (++FlagSound > SELECIONADO)
                            {
                                FlagSound = FULLSCREEN_DESATIVO;
                                MemoriaMusic = Sound.volMusic;
                                MemoriaEffects = Sound.volInterface;
                                Sound.volMusic = 0f;
                                Sound.volInterface = 0f;
                            }
                            else
                            {
                                Sound.volMusic = MemoriaMusic;
                                Sound.volInterface = MemoriaEffects;
                            }
                            Sound.aplicaSom();
                        break;
                    case eOpcoes.Back:
                            Sair();
                        break;
                }
            }

            // Releasing the button resets the timers, so the next hold again waits
            // TEMPO_INICIAR_REPETICAO before repeating.
            if (InputBaixoNivel.MouseState.LeftButton == ButtonState.Released)
            {
                TempoRepetir = TEMPO_INICIAR_REPETICAO;
                TempoPassado = 0;
            }

            if (InputBaixoNivel.MouseState.LeftButton == ButtonState.Pressed)
            {
                TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
                // With sound on, a fresh press (the previous state was released) acts at once; a held
                // press repeats only over a volume button. The first repeat comes
                // after 200 ms and later ones every 100 ms. For example, holding for 450 ms gives
                // steps at 0, about 200, about 300 and about 400 ms.
                if ((RecMouseSelecionado > NAO_SELECIONADO && FlagSound == SELECIONADO && TempoPassado > TempoRepetir) || (InputBaixoNivel.PreviousMouseState.LeftButton == ButtonState.Released && FlagSound == SELECIONADO))
                {
                    // Only a held press switches to the shorter repeat interval; a fresh press
                    // keeps the first delay.
                    if (InputBaixoNivel.PreviousMouseState.LeftButton != ButtonState.Released)
                        TempoRepetir = TEMPO_CONTINUAR_REPETICAO;
                    TempoPassado = 0;
                    // On a fresh press over anything other than a volume button, no case matches
                    // and only aplicaSom runs.
                    switch (RecMouseSelecionado)
                    {
                        case DIMINUI_VOLUME_MUSIC:
                            {
                                Sound.volMusic = MathHelper.Clamp(Sound.volMusic - 0.1f, 0f, 1.5f);
                                Sound.PlayEffect("mudarMenu", Sound.volMusic);
                                break;
                            }
                        case AUMENTA_VOLUME_MUSIC:
                            {
                                Sound.volMusic = MathHelper.Clamp(Sound.volMusic + 0.1f, 0f, 1.5f);
                                Sound.PlayEffect("mudarMenu", Sound.volMusic);
                                break;
                            }
                        case DIMINUI_VOLUME_EFFECTS:
                            {
                                Sound.volInterface = MathHelper.Clamp(Sound.volInterface - 0.1f, 0f, 1.5f);
                                Sound.PlayEffect("mudarMenu", Sound.volInterface);
                                break;
                            }
                        case AUMENTA_VOLUME_EFFECTS:
                            {
                                Sound.volInterface = MathHelper.Clamp(Sound.volInterface + 0.1f, 0f, 1.5f);
                                Sound.PlayEffect("mudarMenu", Sound.volInterface);
                                break;
                            }
                    }
                    Sound.aplicaSom();
                }
            }

            base.OnUpdate(gameTime);
        }

        /// <summary>
        /// With OrigemReal null, it fades back to MenuInGame and passes no target screen; otherwise
        /// it returns to the main menu. Either way the back sound plays first.
        /// </summary>
        void Sair()
        {
            Sound.TocarSomVoltar();
            if (OrigemReal == null)
            {
                Entrada = null;
                Saida = FadeMenuInGame;
                FadeMenuInGame.SalvaEstadoParaTx(GameStates.MenuInGame, GameStates.Options);
                Sair(null);
                return;
            }

            Sair(TelaPool.MainMenu);
        }

        protected override void OnDraw()
        {
            base.OnDraw();

            // The city background is drawn in the Normal state and while the fade state is being
            // saved.
            if (Estado == EstadoTela.Normal || PrepararFoto)
            {
                TelaPool.FundoCidade.Draw(EstadoTela.Normal);
            }
            // Recomputed each frame from the board texture, so it gives the same offset the
            // constructor used.
            CalcDesloc();

            SprBatch.Begin(SpriteBlendMode.AlphaBlend);

            // Scales from the top-left corner and lowers y by the scaled height, so the bottom
            // edge stays at 720. For example, height 500 at ratio 0.9 gives y 270. X is not
            // recentred.
            SprBatch.Draw(TxPlacaPrincipal, Vp.Trans(Placa_Desc_X, (int)(720f - TxPlacaPrincipal.Height * Ratio())), null, Color.White, 0f, Vector2.Zero, Ratio(), SpriteEffects.None, 0);
            // Items are drawn only in the Normal state, so during transitions only the board
            // shows.
            if (Estado == EstadoTela.Normal)
            {
                // i stays -1 when nothing is selected, so every item below uses its unselected
                // sprite.
                int i = -1;
                if (IdxOpcaoSel != -1)
                {
                    i = IdxOpcaoSel;
                    SprBatch.Draw(TxOpcoes[IdxOpcaoSel],  Vp.Trans(OpcoesPos[IdxOpcaoSel]), Color.White);
                }
                // FlagSound picks both the off/on sprite and its position; the second sprite index
                // is 1 when Sound is selected.
                SprBatch.Draw(TxOpcoesOnOff[FlagSound, Convert.ToInt32(i == (int)eOpcoes.Sound)],  Vp.Trans(OpcoesPosOnOff[(int)eOpcoes.Sound, FlagSound]), Color.White);
                // The eOpcoes values here serve as column numbers: Sound (0) gives the bar
                // position and Music (1) gives the second sprite's position.
                SprBatch.Draw(TxOpcoesVolume[0, Convert.ToInt32(i == (int)eOpcoes.Music)],  Vp.Trans(OpcoesPosVolume[(int)eOpcoes.Music, (int)eOpcoes.Sound]), RectSom(Sound.volMusic), Color.White);
                SprBatch.Draw(TxOpcoesVolume[1, Convert.ToInt32(i == (int)eOpcoes.Music)],  Vp.Trans(OpcoesPosVolume[(int)eOpcoes.Music, (int)eOpcoes.Music]), Color.White);
                SprBatch.Draw(TxOpcoesVolume[0, Convert.ToInt32(i == (int)eOpcoes.Effects)],  Vp.Trans(OpcoesPosVolume[(int)eOpcoes.Effects, (int)eOpcoes.Sound]), RectSom(Sound.volInterface), Color.White);
                SprBatch.Draw(TxOpcoesVolume[1, Convert.ToInt32(i == (int)eOpcoes.Effects)],  Vp.Trans(OpcoesPosVolume[(int)eOpcoes.Effects, (int)eOpcoes.Music]), Color.White);
            }
            SprBatch.End();
        }

        /// <summary>
        /// Builds the source rectangle that crops the volume bar. Its width comes from RegraDe3
        /// with 1.5, the ceiling every volume clamp uses, the full bar width and volume p, and it
        /// keeps the full height.
        /// </summary>
        Rectangle RectSom(float p)
        {
            return new Rectangle(0, 0, (int)CityRain.RegraDe3(1.5f, TxOpcoesVolume[0, 0].Width, p), TxOpcoesVolume[0, 0].Height);
        }
    }
}
