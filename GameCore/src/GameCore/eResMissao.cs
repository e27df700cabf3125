namespace GameCore
{
    /// <summary>
    /// Determina o resultado de uma missão em execução
    /// </summary>
    internal enum eResMissao
    {
        /// <summary>
        /// Completou is 0, so a default eResMissao reads as completed.
        /// </summary>
        Completou,
        Continua,
        Fracassou
    }
}
