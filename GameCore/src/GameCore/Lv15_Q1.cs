/*
 * Mission that requires four specials: JardimBotanico, Reflorestar, GuardaFlorestal and GreenRoaf.
 * Tempo is 30, the penalty is Perde_Jogo and the reward is Nenhum.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv15_Q1 : Missao
    {
        internal Lv15_Q1()
        {
            Nome = "O planeta dos carros II ";
            EnumMissao = eTodasMissoes.Lv15_Q1;

            Descricao = Mundo.Textos.GetString(eStrings.DescLv15Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl15Q1N1)));
           listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl15Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl15Q1N3)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl15Q1N4)));


            Tempo = 30;
            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Perde_Jogo);

        }
        private bool verificaCondicao()
        {
            zeraObjetivos();

            // Each objective maps to one special type. The checks read listaEspeciais on every
            // call, so removing a special clears its flag on the next check.
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(JardimBotanico));
            listObjetivos[1].completou = Mundo.listaEspeciais.Contains(typeof(Reflorestar));
            listObjetivos[2].completou = Mundo.listaEspeciais.Contains(typeof(GuardaFlorestal));
            listObjetivos[3].completou = Mundo.listaEspeciais.Contains(typeof(GreenRoaf));


            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {

            // The base result stands unless compObjetivos reports success, in which case Completou
            // is stored and returned.
            eResMissao auxEResMissao = base.verificaMissao();

            if (verificaCondicao())
                auxEResMissao = eResMissao.Completou;

            return EstadoMissao = auxEResMissao;

        }

    }
}
