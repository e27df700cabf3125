namespace GameCore
{
    /// <summary>
    /// Enumeração que armazena o código das construções especiais
    /// </summary>
    public enum eConstrEspeciais
    {
        /// <summary>
        /// TOTAL stays last because it equals the number of special buildings and can size arrays
        /// or loops over them.
        /// </summary>
        Bombeiros, Recicladora, GuardaFlorestal, ReservaAmbiental, TratamentoDeEsgoto
        , BancoFederal, ONG,  BioDiesel, JardimBotanico, Safari
        ,FabricaDeFiltros, GreenRoaf ,CentroEstatistica, Metro, CentroEngenharia
        , CentroBurocratico, CentroUrbanismo,ArvoreDaVida ,Estatua
        ,TOTAL
    }   
}
