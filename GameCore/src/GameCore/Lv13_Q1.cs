/*
 * Level-13 mission with a time limit of 50. It needs a cash balance of at least 10000, a
 * JardimBotanico and an ONG. It rewards Libera_GreenRoaf or applies Perde_Jogo.
 */
namespace GameCore
{
    class Lv13_Q1 : Missao
    {
        internal Lv13_Q1()
        {
            Nome = "The gray bubble";
            EnumMissao = eTodasMissoes.Lv13_Q1;

            Descricao = Mundo.Textos.GetString(eStrings.DescLv13Q1);

            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl13Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl13Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl13Q1N3)));
            Tempo = 50;
            Recompensa.Add(ePremiosMissao.Libera_GreenRoaf);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }
        internal override void finalizar()
        {
            // Charges the 10000 on finishing: with 12000 in Caixa, the city is left with 2000.
            Mundo.Caixa -= 10000;
            base.finalizar();
        }
        private bool verificaCondicao()
        {
            zeraObjetivos();
            listObjetivos[0].completou = Mundo.Caixa >= 10000;
            listObjetivos[1].completou = Mundo.listaEspeciais.Contains(typeof(JardimBotanico));
            listObjetivos[2].completou = Mundo.listaEspeciais.Contains(typeof(ONG));
            return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            eResMissao ret = base.verificaMissao();
            // A met condition replaces any result base returned, even one other than Continua.
            if (verificaCondicao())
                ret = eResMissao.Completou;
            return EstadoMissao = ret;
        }
    }
}
