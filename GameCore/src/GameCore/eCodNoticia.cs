/*
 * Codes for news messages, numbered from 0 in declaration order, with several Alta and Baixa pairs
 * sharing a line. MAXIMO comes last, so its value equals the number of codes before it, which is
 * 39. Inserting a member shifts every later value.
 */
namespace GameCore
{
    internal enum eCodNoticia
    {
        ConstrLonge,
        ConstrEnergeticaCara,
        NaoTrocouConstr,
        PrimeiraQuest,
        NaoEmpilha,
        NaoCompraConstr,
        SegurancaAlta, SegurancaBaixa,
        SaudeAlta, SaudeBaixa,
        EducacaoAlta, EducacaoBaixa,
        PrazerAlto, PrazerBaixo,
        EmpregoBaixo,
        AmbienteAlto,
        MuitoLixo, RioSujo, ArPoluido,
        CaixaBaixo,
        LandFillFull,
        DestroiConstr,JogouLixo,
        Introducao,
        ConstruirX,ConstruirXErro,
        MudarPecaCaindo,
        ConstruirPertoErrado,
        AumentarNivel ,AumentarNivelErro,
        ComoComprar,ComoComprarErro,
        ComoInformacoes,
        ConstruirHidroErro,
        ConstruirAterroErro,
        JogarLixoErro,
        CriaBlock,CriaBlockErro,
        Terremoto,
        MAXIMO
    }
}
