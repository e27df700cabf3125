namespace GameCore
{
    /// <summary>
    /// Armazena o passo do usuário na geração automática do Level do Modo Tutorial
    /// </summary>
    internal enum ePassos
    {
        /// <summary>
        /// Steps of the automatic tutorial level, in order.
        /// </summary>
        Civil_1, Civil_2, Prefeitura_1, Prefeitura_2, Lixo, GeradorEnergia
    }
}
