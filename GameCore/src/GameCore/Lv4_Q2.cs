/*
 * Level 4's second mission has two objectives: a Reflorestar among the special buildings, and a
 * reforestation whose planted count is exactly 100. It has no prerequisites, a time of 20, winning
 * the game as reward and losing it as penalty. Each check rebuilds both objectives before the base
 * result can be overridden with Completou.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv4_Q2 : Missao
    {
        internal Lv4_Q2()
        {
            Nome = "Semeie vida";
            PreRequisitos.Clear();
            EnumMissao = eTodasMissoes.Lv4_Q2;
            Descricao = Mundo.Textos.GetString(eStrings.DescLvl4Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl4Q2N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl4Q2N2)));
            Tempo = 20;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }        

        bool verificaCondicao()
        {
            zeraObjetivos();            
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(Reflorestar));
            // With no reforestation object in the world, objective 2 is false instead of reading a
            // null reference.
            if (Mundo.reflorestamento != null)
            {
                // Exact equality: a planted count of 99 or 101 does not satisfy it.
                listObjetivos[1].completou = Mundo.reflorestamento.qtPlantado == 100;
            }
            else
            {
                listObjetivos[1].completou = false;
            }
            return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            eResMissao ret = base.verificaMissao();
            if (verificaCondicao())
            {
                ret = eResMissao.Completou;
            }
            // Stores the chosen result in EstadoMissao and returns it.
            return EstadoMissao = ret;
        }
    }
}
