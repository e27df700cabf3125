/*
 * Defines a mission won when a BancoFederal appears among the special buildings, with Tempo 15 and
 * winning or losing the game as outcome; verificaMissao replaces the base result with Completou
 * when the check passes.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv6_Q2 : Missao
    {
        internal Lv6_Q2()
        {
            Nome = "Meu colchão está cheio";
            // Empties any prerequisites filled in before this point, so the mission has none.
            PreRequisitos.Clear();

            EnumMissao = eTodasMissoes.Lv6_Q2;

            Descricao = Mundo.Textos.GetString(eStrings.DescLv6Q2);

            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl6Q2N1)));

            Tempo = 15;

            Recompensa.Add(ePremiosMissao.Ganha_Jogo);

            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private static bool verificaCondicao()
        {
            return Mundo.listaEspeciais.Contains(typeof(BancoFederal));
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
