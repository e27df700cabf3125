/*
 * Level-3 mission with a time limit of 10 and a single objective, a GuardaFlorestal among the
 * special buildings. Completing it grants Ganha_Jogo.
 */
namespace GameCore
{
    class Lv3_Q3 : Missao
    {
        internal Lv3_Q3()
        {
            Nome = "O Ataque da  serra elétrica";
            PreRequisitos.Clear();

            EnumMissao = eTodasMissoes.Lv3_Q3;
            

            Descricao = Mundo.Textos.GetString(eStrings.DescLvl3Q3);

            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl3Q3N1)));

            Tempo = 10;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private static bool verificaCondicao()
        {
            return Mundo.listaEspeciais.Contains(typeof(GuardaFlorestal));
        }
        internal override eResMissao verificaMissao()
        {
            eResMissao ret = base.verificaMissao();
            // Having the ranger station marks completion whatever base returned.
            if (verificaCondicao())
                ret = eResMissao.Completou;
            return EstadoMissao = ret;
        }
    }
}
