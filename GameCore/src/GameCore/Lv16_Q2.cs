/*
 * Mission that completes once a CentroEngenharia appears in the world's list of special buildings.
 * On each check it resets its objectives, sets its single objective from that list, and upgrades
 * the base result to Completou when every objective holds. It has a time of 10, no reward, and
 * losing the game as its penalty.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv16_Q2 : Missao
    {
        internal Lv16_Q2()
        {

            Nome = "O céu é o limite";
            EnumMissao = eTodasMissoes.Lv16_Q2;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv16Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl16Q2N1)));
            Tempo = 10;

            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Perde_Jogo);

        }

        bool verificaCondicao()
        {
            
            // Objectives are reset first, so each check reflects only the current list.
            zeraObjetivos();
         
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(CentroEngenharia));

           return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            // The base result stands unless the condition holds, and whichever result wins is also
            // stored in EstadoMissao.
            eResMissao ret = base.verificaMissao();
            if (verificaCondicao())
            {
                ret = eResMissao.Completou;
            }
            return EstadoMissao = ret;
        }
    }
}
