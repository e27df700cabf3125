/*
 * Enumerates indices into a table of menu sprite positions, grouped by screen, plus rectangles for
 * some clickable areas. Values run from 0 in declaration order, so each member's place in the list
 * is its index: MainMenu_Play is 0 and MainMenu_Options is 5. Inserting, removing or reordering a
 * member therefore shifts the index of every member after it, and any data laid out to match these
 * indices must shift with it.
 */
namespace CityRain
{
    public enum ePosSprites
    {
        //Posicoes nos Sprites dos botões da segunda tela
        MainMenu_Play,
        MainMenu_Quit,
        MainMenu_Statistics,
        MainMenu_Credits,
        MainMenu_TrocarProfile,
        MainMenu_Options,

        /// <summary>
        /// PlayMenu_Campanha is 6 because the six MainMenu members take 0 through 5.
        /// </summary>
        PlayMenu_Campanha,
        PlayMenu_QuickPlay,
        PlayMenu_BlockMania,
        PlayMenu_Voltar,


        OptionsMenu_Sound,
        OptionsMenu_FullScreen,
        OptionsMenu_Music,
        OptionsMenu_Effects,
        OptionsMenu_Back,
        OptionsMenu_OnLineRanking,
        OptionsMenu_OnSound,
        OptionsMenu_OffSound,
        OptionsMenu_OnRanking,
        OptionsMenu_OffRanking,
        OptionsMenu_OnFullScreen,
        OptionsMenu_OffFullScreen,

        StatisticsMenu_Campaign,
        StatisticsMenu_QuickPlay,
        StatisticsMenu_BlockMania,
        StatisticsMenu_Back,

        CreditsMenu_Back,

        CampaignMenu_Play,
        CampaignMenu_Back,
        CampaignMenu_SetaEsquerda,
        CampaignMenu_SetaDireita,

        QuickPlayMenu_Play,
        QuickPlayMenu_Back,
        QuickPlayMenu_MaxTime,
        QuickPlayMenu_Blocks,
        QuickPlayMenu_NumRounds,
        QuickPlayMenu_SizeBoard,
        QuickPlayMenu_SpeedFall,
        QuickPlayMenu_SetaDir,
        QuickPlayMenu_SetaEsq,
        QuickPlayMenu_Tabuleiro,
        QuickPlayMenu_VeryEasy,
        QuickPlayMenu_Easy,
        QuickPlayMenu_Normal,
        QuickPlayMenu_Hard,
        QuickPlayMenu_VeryHard,
        QuickPlayMenu_PontoX1,
        QuickPlayMenu_PontoX2,
        QuickPlayMenu_PontoX3,
        QuickPlayMenu_PontoX4,
        QuickPlayMenu_PontoX5,
        QuickPlayMenu_PontoX6,
        QuickPlayMenu_PontoY1,
        QuickPlayMenu_PontoY2,
        QuickPlayMenu_PontoY3,
        QuickPlayMenu_PontoY4,
        QuickPlayMenu_PontoY5,

        ProfileMenu_CreateNew,
        ProfileMenu_Back,
        ProfileMenu_PontoInicial,

        InGameMenu_Posicoes,

        QuickPlayReportMenu_ConstrDestr,
        QuickPlayReportMenu_PerfectBlocks,
        QuickPlayReportMenu_EspeciaisCompr,
        QuickPlayReportMenu_LevelMax,
        QuickPlayReportMenu_Score,
        QuickPlayReportMenu_Money,

        /// <summary>
        /// These members come in _Pos and _Tam pairs for the same item, so adding or dropping one
        /// without its partner misaligns every later index by one.
        /// </summary>
        QuickPlayMenu_RectVeryEasy_Pos,
        QuickPlayMenu_RectVeryEasy_Tam,
        QuickPlayMenu_RectEasy_Pos,
        QuickPlayMenu_RectEasy_Tam,
        QuickPlayMenu_RectNormal_Pos,
        QuickPlayMenu_RectNormal_Tam,
        QuickPlayMenu_RectHard_Pos,
        QuickPlayMenu_RectHard_Tam,
        QuickPlayMenu_RectVeryHard_Pos,
        QuickPlayMenu_RectVeryHard_Tam,

        MainMenu_MouseOptions_Pos,
        MainMenu_MouseOptions_Tam,
        MainMenu_MouseStatistics_Pos,
        MainMenu_MouseStatistics_Tam,
        MainMenu_MouseCredits_Pos,
        MainMenu_MouseCredits_Tam,
        MainMenu_MouseQuit_Pos,
        MainMenu_MouseQuit_Tam,


        /// <summary>
        /// TOTAL must stay last, because its value equals the count of the members before it, which
        /// is 85 here.
        /// </summary>
        TOTAL


    }//ePosSprites
}
