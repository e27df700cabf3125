/*
 * Holds one instance of each screen object in the game, each built with the same game object, and
 * exposes them through read-only properties. The constructor creates only the loading screen.
 * Every other screen stays null until Carregar runs, builds the remaining 22 screens and then sets
 * CarregouTelas. Callers must therefore run Carregar, or check CarregouTelas, before reading any
 * property other than Loading.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using GameLib;


namespace CityRain
{
    class TelaManager
    {
        /// <summary>
        /// Game object handed to every screen constructor; it is stored so that Carregar can build
        /// the screens after construction.
        /// </summary>
        CityRain Game;

        /// <summary>
        /// The only screen built in the constructor, so it can be shown while Carregar has not yet
        /// run.
        /// </summary>
        Loading _loading;
        MainMenu _mainMenu;
        PlayMenu _playMenu;
        FundoCidade _fundoCidade;
        OptionsMenu _optionsMenu;
        CampaignMenu _campaignMenu;
        Profiles _profiles;
        Statistics _statistics;
        QuickPlayConf _quickPlayConf;
        Creditos _creditos;
        DicasJogo _dicasJogo;
        LevelComplete _levelComplete;
        QuickPlayReport _quickPlayReport;
        HowToPlay _howToPlay;
        GameWin _gameWin;
        EndMission _endMission;
        GameOver _gameOver;
        Terremoto _terremoto;
        Blockmania_LevelClear _blockmania_LevelClear;
        Blockmania_HowToPlay _blockmania_HowToPlay;
        DemoPopUp _demoPopUp;
        IntroBriefing _introBriefing;
        DemoFimXbox _demoFimXbox;

        /// <summary>
        /// False until Carregar has assigned every screen field; the setter is also reachable from
        /// other code in the assembly.
        /// </summary>
        internal bool CarregouTelas { get; set; }

        /// <summary>
        /// Like every accessor below except Loading, this returns null until Carregar has run.
        /// </summary>
        internal Blockmania_HowToPlay Blockmania_HowToPlay
        {
            get { return _blockmania_HowToPlay; }
        }
        internal DemoPopUp DemoPopUp
        {
            get { return _demoPopUp; }
        }
        internal DemoFimXbox DemoFimXbox
        {
            get { return _demoFimXbox; }
        }
        internal IntroBriefing IntroBriefing
        {
            get { return _introBriefing; }
        }
        internal Blockmania_LevelClear Blockmania_LevelClear
        {
            get { return _blockmania_LevelClear; }
        }
        internal Terremoto Terremoto
        {
            get { return _terremoto; }
        }
        internal GameWin GameWin
        {
            get { return _gameWin; }
        }
        internal EndMission EndMission
        {
            get { return _endMission; }
        }
        internal GameOver GameOver
        {
            get { return _gameOver; }
        }
        internal HowToPlay HowToPlay
        {
            get { return _howToPlay; }
        }
        internal QuickPlayReport QuickPlayReport
        {
            get { return _quickPlayReport; }
        }
        internal LevelComplete LevelComplete
        {
            get { return _levelComplete; }
        }
        internal DicasJogo DicasJogo
        {
            get { return _dicasJogo; }
        }
        internal Creditos Creditos
        {
            get { return _creditos; }
        }
        internal QuickPlayConf QuickPlayConf
        {
            get { return _quickPlayConf; }
        }
        internal Statistics Statistics
        {
            get { return _statistics; }
        }
        internal Profiles Profiles
        {
            get { return _profiles; }
        }
        internal Loading Loading
        {
            get { return _loading; }
        }
        internal MainMenu MainMenu
        {
            get { return _mainMenu; }
        }
        internal PlayMenu PlayMenu
        {
            get { return _playMenu; }
        }
        internal OptionsMenu OptionsMenu
        {
            get { return _optionsMenu; }
        }
        internal CampaignMenu CampaignMenu
        {
            get { return _campaignMenu; }
        }
        internal FundoCidade FundoCidade
        {
            get { return _fundoCidade; }
        }

        internal TelaManager(CityRain game)
        {
            Game = game;
            _loading = new Loading(game);
        }

        /// <summary>
        /// Builds every screen except the loading one. A second call replaces all 22 with new
        /// instances, and screens held elsewhere keep the old objects.
        /// </summary>
        internal void Carregar()
        {
            _fundoCidade = new FundoCidade(Game);
            _dicasJogo = new DicasJogo(Game);
            _mainMenu = new MainMenu(Game);
            _playMenu = new PlayMenu(Game);
            _profiles = new Profiles(Game);
            _optionsMenu = new OptionsMenu(Game);
            _campaignMenu = new CampaignMenu(Game);
            _statistics = new Statistics(Game);
            _quickPlayConf = new QuickPlayConf(Game);
            _creditos = new Creditos(Game);
            _levelComplete = new LevelComplete(Game);
            _quickPlayReport = new QuickPlayReport(Game);
            _howToPlay = new HowToPlay(Game);
            _gameWin = new GameWin(Game);
            _endMission = new EndMission(Game);
            _gameOver = new GameOver(Game);
            _terremoto = new Terremoto(Game);
            _blockmania_LevelClear = new Blockmania_LevelClear(Game);
            _blockmania_HowToPlay = new Blockmania_HowToPlay(Game);
            _demoPopUp = new DemoPopUp(Game);
            _introBriefing = new IntroBriefing(Game);
            _demoFimXbox = new DemoFimXbox(Game);

            // Set after the last assignment, so a true value means every screen field has been
            // filled.
            CarregouTelas = true;
        }
    }
}
