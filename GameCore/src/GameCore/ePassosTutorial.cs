/*
 * Starts at errou = -7, so the seven feedback members take -7 to -1, parou is 0, and introducao1
 * is 1. Later steps count upward from there in declaration order.
 */
namespace GameCore
{
    /// <summary>
    /// Armazena o usuário está no tutorial de instruções
    /// </summary>
    internal enum ePassosTutorial
    {
        errou = -7,
        errou2, errou3, acertou, acertou2, acertou3, acertou4,
        parou,
        introducao1, introducao2, introducao3, introducao4, introducao5,
        energia1, energia2, energia3,
        civil1, civil2, civil3, civil4,
        internala1, internala2, internala3, internala4, internala5,
        lixo1, lixo2, lixo3,
        especial1, especial2, especial3,
        bloco1, bloco2, bloco3, bloco4,
        fim1, fim2, fim3,fim4,fim5,fim6
    }
}
