using System;

namespace GameCore
{
    /// <summary>
    /// Enum que determina a dificuldade da missão, caso se trate de uma Campanha ou QiuckPlay
    /// </summary>
    internal enum eDiffMissao
    {
        /// <summary>
        /// NDA marks a case with no difficulty set.
        /// </summary>
        Facil, Medio, Dificil, NDA
    }   
}
