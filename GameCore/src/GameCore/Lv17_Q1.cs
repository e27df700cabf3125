/*
 * An 80-round quest requiring an engineering centre, at least 10000 cash and a population of at
 * least 90000; it rewards Libera_CentroBurocratico, and finalizar then charges 10000.
 */
using System;
namespace GameCore
{
	class Lv17_Q1 : Missao
	{
		internal Lv17_Q1():base()
		{
            Nome = "Centro de Engenharia";
            EnumMissao = eTodasMissoes.Lv17_Q1;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv17Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl17Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl17Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl17Q1N3)));
            Tempo = 80;
            Recompensa.Add(ePremiosMissao.Libera_CentroBurocratico);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
		}
        internal override void finalizar()
        {
            Mundo.Caixa -= 10000;
            base.finalizar();
        }
        bool verificaCondicao()
        {
            zeraObjetivos();
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(CentroEngenharia));
            // Inclusive: exactly 10000 passes, and the 10000 charge in finalizar then leaves 0.
            listObjetivos[1].completou = Mundo.Caixa >= 10000;
            listObjetivos[2].completou = Mundo.Popu >= 90000;
            return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            // The base result stands unless all three objectives are met, in which case Completou
            // replaces it.
            eResMissao res = base.verificaMissao();
            if (verificaCondicao())
            {
                res = eResMissao.Completou;
            }
            return EstadoMissao = res;
        }
	}
}
