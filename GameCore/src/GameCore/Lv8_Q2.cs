/*
 * Short mission, Tempo 5, that is completed when the BioDiesel special is present. Its reward is
 * Ganha_Jogo and its penalty is Perde_Jogo.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv8_Q2 : Missao
    {

        internal Lv8_Q2()
        {
            Nome = "Não sabe aonde jogar fora II.";
            EnumMissao = eTodasMissoes.Lv8_Q2;

            Descricao = Mundo.Textos.GetString(eStrings.DescLv8Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl8Q2N1)));


            Tempo = 5;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);

        }
        private bool verificaCondicao()
        {
            zeraObjetivos();

            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(BioDiesel));

            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {

            // The base result stands unless the BioDiesel objective holds, in which case Completou
            // is stored and returned.
            eResMissao auxEResMissao = base.verificaMissao();

            if (verificaCondicao())
                auxEResMissao = eResMissao.Completou;

            return EstadoMissao = auxEResMissao;

        }

    }
}
