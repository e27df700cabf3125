/*
 * Mission that completes once an ArvoreVida is in the world's list of special buildings. It has a
 * time of 20, winning the game as reward and losing it as penalty. Each check resets the single
 * objective, sets it from that list, and overrides the base result with Completou when it holds.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv19_Q2 : Missao
    {
        internal Lv19_Q2()
        {

            Nome = "Grande Lance";
            EnumMissao = eTodasMissoes.Lv19_Q2;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv19Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl19Q2N1)));            
            Tempo = 20;

            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);

        }

        bool verificaCondicao()
        {
            zeraObjetivos();
         
            // Checks the type in the list, so any number of ArvoreVida entries, one or more, is
            // enough.
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(ArvoreVida));

            return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            eResMissao ret = base.verificaMissao();
            if (verificaCondicao())
            {
                ret = eResMissao.Completou;
            }
            // The chosen result is stored in EstadoMissao as well as returned.
            return EstadoMissao = ret;
        }
    }
}
