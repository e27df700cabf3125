namespace GameCore
{
    /// <summary>
    /// Seqüência de eventos que pode ocorrer em mundo.verificaEventos,
    /// com o objetivo de ganhar, perder ou apenas indicar que a partida
    /// continua com o seu decorrer natural.
    /// </summary>
    internal enum eEventoJogo
    {
        /// <summary>
        /// Continua means no win or loss event this check; the other values end or change the
        /// match.
        /// </summary>
        Continua,
        Ganhou,
        Perdeu,
        CabouRodadas,
        CompletouMissao,
        FalhouMissao,
        VenceuQuick
    }
}
