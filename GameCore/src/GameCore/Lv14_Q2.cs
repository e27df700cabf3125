/*
 * Defines a mission completed once a CentroEstatistica is among the map's special buildings;
 * verificaMissao keeps the base result unless that check passes, then returns and stores Completou
 * in EstadoMissao.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv14_Q2 : Missao
    {
        internal Lv14_Q2()
        {
            Nome = "O planeta dos carros II";
            
            EnumMissao = eTodasMissoes.Lv14_Q2;

            Descricao = Mundo.Textos.GetString(eStrings.DescLv14Q2);

            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl14Q2N1)));

            Tempo = 15;

            Recompensa.Add(ePremiosMissao.Ganha_Jogo);

            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            // listaEspeciais is matched by Type, so any CentroEstatistica counts; when none is
            // present the objective is assigned false on this call.
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(CentroEstatistica));
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao aux = base.verificaMissao();

            if (verificaCondicao())
            {
                aux = eResMissao.Completou;
            }

            return EstadoMissao = aux;
        }
    }
}
