/*
 * Base screen for the game's screens. It holds the CityRain instance and re-exposes its content,
 * input, drawing, sound and screen pool as protected members, so subclasses reach them without
 * keeping their own reference. Each screen carries the GameStates value it stands for, and an
 * OnFimSaida handler added in the constructor turns a finished exit into a game state switch. It
 * also has helpers for loading sound settings and for rendering a state into a texture.
 */
using System;
using GameCore;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using PeldaDor.Estrutura;
namespace CityRain
{
    class TelaCityRain : PeldaDor.Tela
    {

        /// <summary>
        /// Set only while TelaParaTexture renders offscreen.
        /// </summary>
        internal static bool GravandoTela { get; set; }
        private CityRain _game;
        
        /// <summary>
        /// Read by another screen's exit handler when this screen is that screen's destination.
        /// </summary>
        internal GameStates EstadoJogo
        {
            get { return _estadoJogo; }
            set { _estadoJogo = value; }
        }

        private GameStates _estadoJogo;


        /// <summary>
        /// EndMission compares this with the current scenario's type to choose the game-win screen.
        /// </summary>
        internal static readonly Type ULTIMO_LEVEL = typeof(Level20);
        internal static readonly Color COR_DESAB = new Color(255, 255, 255, (int)(byte)CityRain.RegraDe3(100f, 255f, 15f));

        #region Classe
        private CityRain Game
        {
            set { _game = value; }
            get { return _game; }
        }

        internal bool IsTrial 
        { 
            get{ return CityRain.IsTrial;} 
        }
        protected ContentManager Content { get { return Game.Content; } }
        protected InputPadrao InputPool { get { return Game.InputPool; } }
        protected AnimationPool AnimePool { get { return Game.AnimePool; } }
        protected SpriteBatch SprBatch { get { return Game.spriteBatch; } }
        protected FakeViewPort Vp { get { return Game.Vp; } }
        protected Viewport GraphicsViewPort
        {
            get { return Game.GraphicsDevice.Viewport; }
            set { Game.GraphicsDevice.Viewport = value; }
        }
        protected Viewport VpPadrao 
        {
            get { return Game.vpPadrao; }
            set { Game.vpPadrao=value; }  
        }
        /// <summary>
        /// True only when the game has finished loading and the screen pool has loaded its screens.
        /// </summary>
        protected bool TerminouLoading { get { return Game.TerminouLoading && (TelaPool.CarregouTelas); } }
        protected Sound SomPool { get { return Game.Sound; } }
        protected TelaManager TelaPool { get { return Game.TelaPool; } }
        protected CityRain.circFundos.eTela TelaObjetivo
        {
            set { Game.telaObjetivo = value; }
            get { return Game.telaObjetivo; }
        }
        protected void DesenhaMenu() { Game.DesenhaMenu(255); }
        protected void ResetarAnimacoes() { Game.ResetarAnimacoes(); }
        protected void NovoGame() { Game.NovoGame(); }
        protected bool VerificaNovaMissao() { return Game.VerificaNovaMissao(); }
        protected void DesenhaFundo() { Game.DesenhaFundo(); }
        protected void DrawPlaying(Viewport vp) { Game.DrawPlaying(vp); }
        protected SaltoPecas SaltoPool { get { return Game.SaltoPool; } }
        protected string RaizPrograma { get { return Game.RaizPrograma; } }
        protected PosicaoSprites PosSprites { get { return Game.PosSprites; } }
        protected Gamer GamePlayer { get { return Game.GamePlayer; } }
        protected PlayerIndex IdxPlayer
        {
            set { Game.IdxPlayer = value; }
            get { return Game.IdxPlayer; }
        }
        protected bool CancelouSignIn
        {
            set { Game.CancelouSignIn = value; }
            get { return Game.CancelouSignIn; }
        }


        protected void CalcViewPort()
        {
            Game.CalcViewport();
        }

        /// <summary>
        /// Runs before a subclass constructor, so this OnFimSaida handler is subscribed, and
        /// invoked, before any handler a subclass adds.
        /// </summary>
        internal TelaCityRain(CityRain game)
        {
            this.Game = game;

            this.OnFimSaida += new OnEvento(TelaCityRain_OnFimSaida);
        }

        /// <summary>
        /// A set destination takes priority: the game switches to that screen's EstadoJogo. Without
        /// a destination, the listed in-game screens return to Playing and OptionsMenu returns to
        /// MenuInGame; any other screen leaves the state unchanged.
        /// </summary>
        void TelaCityRain_OnFimSaida()
        {

            if (Destino != null)
            {
                TelaCityRain t = ((TelaCityRain)Destino);
                Game.TrocaEstado(t.EstadoJogo);
            }
            else if (this is DicasJogo
                || this is HowToPlay
                || this is Terremoto
                || this is EndMission
                || this is Blockmania_HowToPlay)
            {
                Game.TrocaEstado(GameStates.Playing);
            }
            else if (this is OptionsMenu && Destino == null)
            {
                Game.TrocaEstado(GameStates.MenuInGame);
            }
        }
        #endregion
        #region Carregar
        protected void CarregarConf()
        {
            // Copies the current profile's volumes into Sound's static settings.
            Sound.volVoice = GameCore.Memoria.ProfileAtual.VolVoice;
            Sound.volInterface = GameCore.Memoria.ProfileAtual.VolInterface;
            Sound.volMusic = GameCore.Memoria.ProfileAtual.VolMusic;
        }

        protected override void OnDraw()
        {
            base.OnDraw();
        }
        #endregion
        #region Funcoes Auxiliares
        /// <summary>
        /// Compares width and height only.
        /// </summary>
        protected bool TamanhosIguais(Texture2D Tx1, Texture2D Tx2)
        {
            return (Tx1.Width == Tx2.Width && Tx1.Height == Tx2.Height);
        }


        /// <summary>
        /// Draws the given state into a viewport-sized render target cleared to transparent black,
        /// then restores the previous target and reads the result; GravandoTela stays true for the
        /// whole capture.
        /// </summary>
        protected Texture2D TelaParaTexture(GameStates estado)
        {
            GravandoTela = true;
            RenderTarget2D target = new RenderTarget2D(Game.GraphicsDevice, Game.GraphicsDevice.Viewport.Width, Game.GraphicsDevice.Viewport.Height, false, SurfaceFormat.Color, DepthFormat.None);
            RenderTarget2D oldrender = Game.GraphicsDevice.GetRenderTarget(0);
            Game.GraphicsDevice.SetRenderTarget(0, target);
            Game.GraphicsDevice.Clear(new Color(0, 0, 0, 0));
            Game.InnerDraw(estado);
            Game.GraphicsDevice.SetRenderTarget(0, oldrender);
            Texture2D foto = target.GetTexture();
            // Resets the viewport to vpPadrao after the render target switch, so later drawing
            // uses the default viewport.
            Game.GraphicsDevice.Viewport = Game.vpPadrao; 
            GravandoTela = false;
            return foto;
        }

        internal void CloseGame()
        {
            Program.FecharJanelaAtual();
        }
        #endregion
    }
}
