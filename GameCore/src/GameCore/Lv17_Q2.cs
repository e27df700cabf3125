/*
 * Defines a mission completed once a CentroBurocratico is among the special buildings; its single
 * objective is reset, recomputed and summarised by compObjetivos, and verificaMissao turns a pass
 * into Completou stored in EstadoMissao.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv17_Q2 : Missao
    {
        internal Lv17_Q2()
        {
            Nome = "Centro Burocrático";

            EnumMissao = eTodasMissoes.Lv17_Q2;

            Descricao = Mundo.Textos.GetString(eStrings.DescLv17Q2);

            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl17Q2N1)));

            Tempo = 15;

            Recompensa.Add(ePremiosMissao.Ganha_Jogo);

            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();

            // The check is by Type in listaEspeciais, so the objective follows the building's
            // presence on each call.
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(CentroBurocratico));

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
