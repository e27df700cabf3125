/*
 * Mission with three objectives: Metro and JardimBotanico are both in the specials list, and Caixa
 * is at least 2000. Success unlocks Libera_CentroEngenharia and failure adds Perde_Jogo. finalizar
 * charges 2000 from Caixa before the base finalization. verificaMissao sets Completou whenever all
 * objectives hold, regardless of the base result.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;

namespace GameCore
{
    class Lv16_Q1 : Missao
    {
        internal Lv16_Q1()
        {
            Nome = "O céu é o limite";
            EnumMissao = eTodasMissoes.Lv16_Q1;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv16Q1);
			listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl16Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl16Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl16Q1N3)));
            Tempo = 30;
            Recompensa.Add(ePremiosMissao.Libera_CentroEngenharia);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        internal override void finalizar()
        {
            // For example, a cash of 2500 drops to 500 before base.finalizar runs.
            Mundo.Caixa -= 2000;
            base.finalizar();
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(Metro));
            listObjetivos[1].completou = Mundo.listaEspeciais.Contains(typeof(JardimBotanico));
            // The threshold equals the amount finalizar deducts, so at the moment of a passing
            // check the cash covers that charge.
            listObjetivos[2].completou = Mundo.Caixa >= 2000;
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao retorno = base.verificaMissao();
            if (verificaCondicao())
            {
                retorno = eResMissao.Completou;
            }
            return EstadoMissao = retorno;
        }
    }
}
