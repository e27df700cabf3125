/*
 * Codes for mission rewards and penalties, all with explicit values. Perde_Jogo is -999, Nenhum is
 * 0, the Libera_ entries run from 6 through 29 without gaps, and Ganha_Jogo is 999. No member has
 * a value from 1 to 5. Because every value is explicit, reordering the members leaves their
 * numbers unchanged.
 */
namespace GameCore
{
    /// <summary>
    /// Enumeração que armazena os prêmios e castigos das missões
    /// </summary>
    internal enum ePremiosMissao
    {
        //Prêmios
        //0 a 100
        Perde_Jogo = -999,
        Nenhum = 0,
        Libera_Bombeiros = 6,
        Libera_Biblioteca = 7,
        Libera_Recicladora = 8,
        Libera_BancoFederal = 9,
        Libera_RecicladoraOrganica = 10,
        Libera_TratamentoDeEsgoto = 11,
        Libera_ONG = 12,
        Libera_ReservaAmbiental = 13,
        Libera_Metro = 14,
        Libera_Museu = 15,
        Libera_GreenRoaf = 16,
        Libera_FabricaDeFiltros = 17,
        Libera_BioDiesel = 18,
        Libera_ArvoreVida = 19,
        Libera_JardimBotanico = 20,
        Libera_Safari = 21,
        Libera_GuardaFlorestal = 22,
        Libera_NuclearSilo = 23,
        Libera_CentroEstatistica = 24,
        Libera_CentroEngenharia = 25,
        Libera_Estadio = 26,
        Libera_CentroUrbanismo = 27,
        Libera_Estatua = 28,
        Libera_CentroBurocratico = 29,

        Ganha_Jogo = 999
    }
}
