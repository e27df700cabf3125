namespace GameCore
{
    /// <summary>
    /// Representa um objetivo a ser cumprido para se ganhar a missão.
    /// </summary>
    class ObjetivoMissao
    {
        /// <summary>
        /// A mensagem que representa o objetivo na missão.
        /// </summary>
        internal string msg;

        /// <summary>
        /// Se o jogador já cumpriu este objetivo ou não
        /// </summary>
        internal bool completou = false;

        /// <summary>
        /// O tempo para realizar o objetivo
        /// </summary>
        internal int Tempo;

        /// <summary>
        /// Cria um novo objetivo (cada objetivo representa uma string que o descreve).
        /// </summary>
        /// <param name="pMsg">A string de objetivo</param>
        internal ObjetivoMissao(string pMsg)
        {
            // The text is kept as given. The completed flag starts false and is set by the
            // mission's own check.
            msg = pMsg;
        }
    }
}
