/*
 * Lists the screens and modes the game can be in. Members take implicit values from 0 in
 * declaration order, so FullScreenToggle is 0 and DemoFimXbox is 34, and inserting or reordering
 * members changes the numeric value of every later member.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace CityRain
{
    enum GameStates
    {
        FullScreenToggle,
        Buy,
        Credits,
        FimMissao,
        Terremoto,
        GameOver,
        HowTo,
        InicioMissao,
        Menu,
        Playing,
        Statistics,
        Transition,
        Loading,
        SelecionarCampanha,
        Abertura,
        InfoMissao,
        MenuInGame,
        Options,
        LevelComplete,
        FirstTime,
        TransPlayBuy,
        TransQuest,
        Animacao,
        MenuPlay,
        GameWin,
        QuickPlayConf,
        Dialog,
        Profiles,
        Dicas,
        QuickPlayReport,
        BlockMania_LevelComplete,
        BlockMania_HowToPlay,
        DemoPopUp,
        IntroBriefing,
        DemoFimXbox
    }
}
