/*
 * Runs the statistics screen: a board with three tabs (campaign, quick play, block mania) and a
 * back button, where the chosen tab decides which panel is updated and drawn inside the board. The
 * constructor loads the textures, positions the board, builds the campaign and ranking panels,
 * registers mouse hit boxes for every option and hooks the entry and exit events. OnUpdate turns
 * mouse and key input into IdxOpcaoMouse, the highlighted option, and through AcaoConfirma into
 * IdxOpcaoSel, the active tab. OnDraw recomputes the layout every frame, because Ratio shrinks the
 * board while the city background animates. It then shifts the viewport into the board's inner
 * area and lets the active panel draw.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor.Mouse;

namespace CityRain
{
    class Statistics : TelaCityRain, ITelaPlaca
    {
        /// <summary>
        /// Offsets from the board's top-left corner to the area where the panels draw; OnDraw
        /// scales them by Ratio before shifting the viewport.
        /// </summary>
        internal const int MARGEM_INTERNA_Y   = 116;
        internal const int MARGEM_INTERNA_X   = 25;
        /// <summary>
        /// Distance from the top of the board down to the title texture, scaled by Ratio in
        /// CalcDesloc.
        /// </summary>
        private const int MARGEM_TITULO_Y     = 126;
        /// <summary>
        /// Every hit rectangle is registered under this single mouse state.
        /// </summary>
        private const int MOUSE_STATE         = 0;
        /// <summary>
        /// Reference value compared with the background's RatioGeral inside Ratio.
        /// </summary>
        private const float RATIO_NORMAL      = 1.2f;
        private MouseControl MousePool;
        private PlacasTrans TelaVoltaMainMenu;
        private Texture2D _txSpecialBuilding, _txScore;
        private Vector2 _posSpecialBuilding, _posScore;
        private Statistics_Campanha ObjCampanha;
        private Statistics_Rankings ObjRanking;

        internal Statistics(CityRain game)
            : base(game)
        {
            EstadoJogo = GameStates.Statistics;
            MousePool = new MouseControl();
            TxPlacaPrincipal = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Statistics\\PlacaPrincipal"));
            TxOpcoes[0] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Statistics\\S_Campaign"));
            TxOpcoes[1] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Statistics\\S_Quickplay"));
            TxOpcoes[2] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Statistics\\S_Blockmania"));
            TxOpcoes[3] = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Statistics\\S_Back"));
            _txSpecialBuilding = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Statistics\\SpecialBuildings"));
            _txScore = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("Statistics\\Score"));
            // Must run after the board and title textures are loaded, since it reads their sizes,
            // and before PosOpcoes is filled, since those positions add Placa_Desc_X/Y.
            CalcDesloc();
            ObjCampanha = new Statistics_Campanha(game, this);
            ObjRanking = new Statistics_Rankings(game, this);
            Vector2 p = PosSprites.GetVector(ePosSprites.StatisticsMenu_Campaign);
            // Each option sits at the board offset plus its configured sprite offset. These
            // positions are computed once here, so unlike the title they don't follow later
            // changes in Ratio.
            PosOpcoes[(int)eOpcoes.Campanha] = new Vector2(Placa_Desc_X + p.X, Placa_Desc_Y + p.Y);
            p = PosSprites.GetVector(ePosSprites.StatisticsMenu_QuickPlay);
            PosOpcoes[(int)eOpcoes.QuickPlay] = new Vector2(Placa_Desc_X + p.X, Placa_Desc_Y + p.Y);
            p = PosSprites.GetVector(ePosSprites.StatisticsMenu_BlockMania);
            PosOpcoes[(int)eOpcoes.BlockMania] = new Vector2(Placa_Desc_X + p.X, Placa_Desc_Y + p.Y);
            p = PosSprites.GetVector(ePosSprites.StatisticsMenu_Back);
            PosOpcoes[(int)eOpcoes.Sair] = new Vector2(Placa_Desc_X + p.X, Placa_Desc_Y + p.Y);
            MousePool.CriaState(MOUSE_STATE);
            // Covers indices 0–2 (the three tabs); each hit box equals the sprite's bounds and its
            // id is the option index, so the value UpdateMouse returns can index TxOpcoes and
            // PosOpcoes directly.
            for (int i = 0; i <= (int)eOpcoes.BlockMania; i++)
                MousePool.AddRect(MOUSE_STATE, new Rectangle((int)PosOpcoes[i].X,(int)PosOpcoes[i].Y, TxOpcoes[i].Width, TxOpcoes[i].Height), i);
            // The back button gets a fixed 214×47 box at the board offset plus (405, 516) instead
            // of its sprite bounds.
            int a = Placa_Desc_X + 180 + 225;
            int b = Placa_Desc_Y + 516;
            MousePool.AddRect(MOUSE_STATE, new Rectangle(a, b, 214, 47), (int)eOpcoes.Sair);
            TelaVoltaMainMenu = new PlacasTrans(game, PlacasTrans.eOperacao.Entrando);
            Saida = TelaVoltaMainMenu;
            // Calling the exit handler here gives a new screen the same starting selection it gets
            // after every exit.
            Statistics_OnFimSaida();
            OnIniciarEntrada += new OnEvento(Statistics_OnIniciarEntrada);
            OnFimSaida += new OnEvento(Statistics_OnFimSaida);
        }

        /// <summary>
        /// Highlight and active tab both return to campaign, so each new visit opens on the
        /// campaign tab.
        /// </summary>
        private void Statistics_OnFimSaida()
        {
            IdxOpcaoSel = eOpcoes.Campanha;
            IdxOpcaoMouse = (int)eOpcoes.Campanha;
        }

        private void Statistics_OnIniciarEntrada()
        {
            // The campaign panel is told on every entry, whatever tab was shown before.
            ObjCampanha.Entrar(this);
        }

        public void CalcDesloc()
        {
            // Centres the board horizontally and bottom-aligns it to a 720-pixel height; for
            // example, a 600-pixel-tall texture at Ratio 1 gives Placa_Desc_Y = 120. Both titles
            // share one Y and differ only in their centred X.
            Placa_Desc_X = CityRain.CentralizaSpriteEmX(TxPlacaPrincipal.Width * Ratio());
            Placa_Desc_Y = (int)((720.0f ) - TxPlacaPrincipal.Height * Ratio());
            _posScore = new Vector2(CityRain.CentralizaSpriteEmX(_txScore.Width * Ratio()), Placa_Desc_Y + MARGEM_TITULO_Y * Ratio());
            _posSpecialBuilding = new Vector2(CityRain.CentralizaSpriteEmX(_txSpecialBuilding.Width * Ratio()), Placa_Desc_Y + MARGEM_TITULO_Y * Ratio());
        }

        public float Ratio()
        {
            // While the background animates the scale comes from RatioGeral and is capped at 1;
            // otherwise the board is drawn at full size.
            if (TelaPool.FundoCidade.Animar)
                return Math.Min((1 + CityRain.RegraDe3(0.2f, -0.4f, RATIO_NORMAL - TelaPool.FundoCidade.RatioGeral)), 1);
            else
                return 1;
        }

        public Texture2D TxPlacaPrincipal
        {
            get;
            set;
        }
        private Texture2D TxTitulo
        {
            get
            {
                // The campaign tab shows the special-buildings title, and both ranking tabs share
                // the score title. Sair is never assigned to IdxOpcaoSel, because AcaoConfirma
                // leaves the screen instead.
                switch (IdxOpcaoSel)
                {
                    case eOpcoes.Campanha: return _txSpecialBuilding;
                    case eOpcoes.QuickPlay:
                    case eOpcoes.BlockMania: return _txScore;
                }
                return null;
            }
        }
        private Vector2 PosTitulo
        {
            get
            {
                switch (IdxOpcaoSel)
                {
                    case eOpcoes.Campanha: return _posSpecialBuilding;
                    case eOpcoes.QuickPlay:
                    case eOpcoes.BlockMania: return _posScore;
                }
                return Vector2.Zero;
            }
        }
        private enum eOpcoes
        {
            Campanha,
            QuickPlay,
            BlockMania,
            Sair,
            TOTAL,
        }
        /// <summary>
        /// Sized by TOTAL (4) and indexed by eOpcoes values cast to int.
        /// </summary>
        private Texture2D[] TxOpcoes = new Texture2D[(int)eOpcoes.TOTAL];
        private Vector2[] PosOpcoes = new Vector2[(int)eOpcoes.TOTAL];
        /// <summary>
        /// A value of -1 is treated as "nothing highlighted" by AcaoConfirma and OnDraw.
        /// </summary>
        private int IdxOpcaoMouse;
        private eOpcoes IdxOpcaoSel;
        public int Placa_Desc_X
        {
            get;
            set;
        }
        public int Placa_Desc_Y
        {
            get;
            set;
        }
        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);
            // Hover is only re-read when the mouse moves, so a cursor that stays still doesn't
            // override keyboard navigation.
            if (InputPool.MoveuMouse())
            {
                IdxOpcaoMouse = MousePool.UpdateMouse(MOUSE_STATE, InputPool.MouseX, InputPool.MouseY);
            }
            if (InputPool.AcaoUp() || InputPool.AcaoDown())
            {
                // Up and down switch between the tab row and the back button: any tab (or -1) goes
                // to Sair, and Sair goes to Campanha.
                if (IdxOpcaoMouse == (int)eOpcoes.Sair)
                    IdxOpcaoMouse = (int)eOpcoes.Campanha;
                else
                    IdxOpcaoMouse = (int)eOpcoes.Sair;
            }
            else
                if (InputPool.AcaoRight())
                {
                    // Right cycles 0→1→2→3→0 and switches the tab at once when it lands on one.
                    // For example, from BlockMania (2) it lands on Sair (3) and only highlights
                    // it; pressed again it wraps past TOTAL to 0 and confirms Campanha.
                    IdxOpcaoMouse++;
                    if (IdxOpcaoMouse >= (int)eOpcoes.TOTAL)
                        IdxOpcaoMouse = (int)eOpcoes.Campanha;
                    if (IdxOpcaoMouse != (int)eOpcoes.Sair)
                        AcaoConfirma();
                }
                else
                    if (InputPool.AcaoLeft())
                    {
                        // Mirrors Right. From Campanha (0) or -1 the index drops below 0 and wraps
                        // to Sair, which is only highlighted.
                        IdxOpcaoMouse--;
                        if (IdxOpcaoMouse < (int)eOpcoes.Campanha)
                            IdxOpcaoMouse = (int)eOpcoes.Sair;
                        if (IdxOpcaoMouse != (int)eOpcoes.Sair)
                            AcaoConfirma();
                    }
                    else if (InputPool.AcaoCancelar())
                    {
                        VoltaMainMenu();
                    }
                    else if (InputPool.AcaoConfirma())
                    {
                        AcaoConfirma();
                    }
            // Only the campaign panel receives updates, and only in the Normal state; the ranking
            // panel is only drawn.
            if (Estado == EstadoTela.Normal)
                switch (IdxOpcaoSel)
                {
                    case eOpcoes.Campanha: ObjCampanha.Update(gameTime, Estado); break;
                    case eOpcoes.QuickPlay:
                    case eOpcoes.BlockMania: break;
                    case eOpcoes.Sair: break;
                }
        }

        private void AcaoConfirma()
        {
            // The cursor is over no option, so confirming does nothing.
            if(IdxOpcaoMouse != -1)
            {
                eOpcoes opcao = ((eOpcoes)IdxOpcaoMouse);
                // Sair skips the confirm sound because VoltaMainMenu plays the back sound.
                if(opcao != eOpcoes.Sair)
                    Sound.TocarSomConfirma();
                switch (opcao)
                {
                    case eOpcoes.Campanha: IdxOpcaoSel = eOpcoes.Campanha; break;
                    case eOpcoes.QuickPlay:

                        IdxOpcaoSel = eOpcoes.QuickPlay;
                        // Both ranking tabs share one panel, and switching tabs swaps the list it
                        // shows.
                        ObjRanking.LstRanking = GameCore.Memoria.Jogo.RankingQuickPlay;
                        break;
                    case eOpcoes.BlockMania:

                        IdxOpcaoSel = eOpcoes.BlockMania;
                        ObjRanking.LstRanking = GameCore.Memoria.Jogo.RankingBlockMania;
                        break;
                    case eOpcoes.Sair: VoltaMainMenu(); break;
                }
            }
        }
      
        private void VoltaMainMenu()
        {
            Sound.TocarSomVoltar();
            Sair(TelaPool.MainMenu);
        }

        protected override void OnDraw()
        {
            base.OnDraw();
            if (Estado == EstadoTela.Normal)
                TelaPool.FundoCidade.Draw(EstadoTela.Normal);
            // Recomputed before drawing because Ratio changes while the background animates.
            CalcDesloc();
            SprBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            SprBatch.Draw(TxPlacaPrincipal, Vp.Trans(Placa_Desc_X, Placa_Desc_Y), null, Color.White, 0, Vector2.Zero, Ratio(), SpriteEffects.None, 0);
            SprBatch.Draw(TxTitulo, Vp.Trans(PosTitulo), null, Color.White, 0, Vector2.Zero, Ratio(), SpriteEffects.None, 0);
            // The highlight overlay is drawn at its unscaled position without viewport
            // translation, and only when an option is highlighted.
            if (Estado == EstadoTela.Normal && IdxOpcaoMouse != -1)
                SprBatch.Draw(TxOpcoes[IdxOpcaoMouse], PosOpcoes[IdxOpcaoMouse], Color.White);
            SprBatch.End();
            // The viewport is saved before being shifted with += and restored afterwards, so the
            // shift applies only to the panel drawing in between.
            Vp.SalvarEstado();
            Vp.X += Placa_Desc_X + (int)(MARGEM_INTERNA_X * Ratio());
            Vp.Y += Placa_Desc_Y + (int)(MARGEM_INTERNA_Y * Ratio());
            switch (IdxOpcaoSel)
            {
                case eOpcoes.Campanha: ObjCampanha.Draw(EstadoTela.Normal); break;
                case eOpcoes.QuickPlay:
                case eOpcoes.BlockMania: ObjRanking.Draw(EstadoTela.Normal); break;
                case eOpcoes.Sair: break;
            }
            Vp.RecuperarEstado();
        }
    }
}
