/*
 * Mission with one objective, met once Mundo.listaEspeciais contains the Safari type. Success adds
 * Ganha_Jogo and failure adds Perde_Jogo. verificaMissao upgrades to Completou only when the base
 * result is Continua, so a base failure or end stands. The result is stored in EstadoMissao.
 */
using System;
using System.Text;

namespace GameCore
{
    class Lv10_Q2 : Missao
    {
        internal Lv10_Q2()
        {
            Nome = "Nascido para vida selvagem";
            // Clearing the list leaves this mission with no prerequisites.
            PreRequisitos.Clear();
            EnumMissao = eTodasMissoes.Lv10_Q1;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv10Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl10Q2N1)));
            Tempo = 15;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            // Objectives are cleared before every check, so each check recomputes them from the
            // current world.
            zeraObjetivos();
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(Safari));
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao retorno = base.verificaMissao();
            if (retorno == eResMissao.Continua && verificaCondicao())
            {
                retorno = eResMissao.Completou;
            }
            return EstadoMissao = retorno;
        }
    }
}
