/*
 * Runs a level-one mission that is completed once a Bombeiros is found in Mundo.listaEspeciais.
 * The constructor sets up one objective, a time of 200 and no reward or penalty. It also changes
 * shared state: it sets the world cash to 400 and posts the ComoComprar news. On each
 * verificaMissao call the base result is taken first, and then verificaCondicao runs and may
 * override it.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;

namespace GameCore
{
    # region Missoes de Utopia (Level 1)

    #region Primeiro Desafio - Lv1_Q4
    /// <summary>
    /// Q4: Primeiro Desafio
    /// O jogador deve construir um Bombeiros dentro da sua área.
    /// </summary>
    internal class Lv1_Q4 : Missao
    {
        internal Lv1_Q4()
            : base()
        {
            Nome = "Primeiro Desafio";
            this.PreRequisitos.Clear();
            Descricao = Mundo.Textos.GetString(eStrings.DescLvl1Q4);

            this.listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl1Q4N1)));
            this.Tempo = 200;

            EnumMissao = eTodasMissoes.Lv1_Q4;

            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Nenhum);

            // Building the mission overwrites Mundo.Caixa, so creating it also resets the player's
            // money to 400.
            Mundo.Caixa = 400;

            Noticia.AddNoticia(eCodNoticia.ComoComprar, 0);
        }

        //Ate o jogador colocar uma Bombeiros dentro da area dele
        bool verificaCondicao()
        {
            // Objectives are cleared on every check, so the first objective is only true during
            // the call that finds the Bombeiros.
            zeraObjetivos();

            if (Mundo.listaEspeciais.Contains(typeof(Bombeiros)))
            {
                listObjetivos[0].completou = true;
                Noticia.RemoveNoticia(eCodNoticia.ComoComprar);
                return true;
            }
            // If the next piece is anything other than a Bombeiros, the scenario is rolled back
            // and both hints are re-posted with expiry -1000. That expiry makes Rodada +
            // tempoExpira fall below Mundo.rodada in AddNoticia's test.
            if(!(Mundo.proxPeca[0] is Bombeiros))
            {
                Mundo.CenarioAtual.voltarCenario();
                Noticia.RemoveNoticia(eCodNoticia.ComoComprar);
                Noticia.RemoveNoticia(eCodNoticia.ComoComprarErro);
                Noticia.AddNoticia(eCodNoticia.ComoComprar, -1000);
                Noticia.AddNoticia(eCodNoticia.ComoComprarErro, -1000);
            }

            return false;
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao result = base.verificaMissao();
            if (verificaCondicao())
                result = eResMissao.Completou;

            // The result is stored in EstadoMissao and returned in one step. A completed condition
            // replaces whatever the base check produced.
            return this.EstadoMissao = result;
        }
    }
    #endregion

    #endregion
}
