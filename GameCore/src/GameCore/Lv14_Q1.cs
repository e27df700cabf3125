/*
 * A 60-round quest that unlocks the statistics centre once a federal bank exists, cash exceeds
 * 5000 and school demand is at most 2; finalizar then charges 5000.
 */
namespace GameCore
{
	class Lv14_Q1 : Missao
	{
		internal Lv14_Q1():base()
		{
			Nome = "Centro de estatisticas";
			EnumMissao = eTodasMissoes.Lv14_Q1;
			Descricao = Mundo.Textos.GetString(eStrings.DescLv14Q1);
			listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl14Q1N1)));
			listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl14Q1N2)));
			listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl14Q1N3)));
			Tempo = 60;
			Recompensa.Add(ePremiosMissao.Libera_CentroEstatistica);
			Castigo.Add(ePremiosMissao.Perde_Jogo);
		}

		internal override void finalizar()
		{
			Mundo.Caixa -= 5000;
			base.finalizar();
		}

		bool verificaCondicao()
		{
			zeraObjetivos();
			listObjetivos[0].completou =  Mundo.listaEspeciais.Contains(typeof(BancoFederal));
			// Strictly above 5000, so exactly 5000 fails while 5001 passes and is left with 1
			// after the charge in finalizar.
			listObjetivos[1].completou = Mundo.Caixa > 5000;
			listObjetivos[2].completou = Mundo.DemEscolas <= 2;
			return compObjetivos();
		}

		internal override eResMissao verificaMissao()
		{
			eResMissao res;
			res = base.verificaMissao();
			if (verificaCondicao()) {
				res = eResMissao.Completou;
			}
			return EstadoMissao = res;
		}
	}
}
