/*
 * A 25-round quest that unlocks the federal bank once the city has a cooperative, at least 3
 * shops, at least 2 factories and no more than 3 crimes.
 */
namespace GameCore
{
	class Lv6_Q1 : Missao
	{
		internal Lv6_Q1():base()
		{
			Nome = "Meu colchão está cheio";
			PreRequisitos.Clear();
			Descricao = Mundo.Textos.GetString(eStrings.DescLv6Q1);
			listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl6Q1N1)));
			listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl6Q1N2)));
			listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl6Q1N3)));
			listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl6Q1N4)));
			Tempo = 25;
			EnumMissao = eTodasMissoes.Lv6_Q1;
			Recompensa.Add(ePremiosMissao.Libera_BancoFederal);
			Castigo.Add(ePremiosMissao.Perde_Jogo);
		}
		bool verificaCondicao()
		{
			int auxCont;
			int auxCont2 = 0;
			int auxCont3 = 0;
			// Scans every tile; the else-if counts each building once, and is also matches
			// subclasses of Comercio or Industria, while empty tiles match neither.
			for (auxCont = 0; auxCont < Mundo.LimiteX; auxCont += 1) {
				for (int auxLoop2 = 0; auxLoop2 < Mundo.LimiteY; auxLoop2 += 1) {
					if (Mundo.GetConstr(auxCont, auxLoop2) is Comercio) {
						auxCont2++;
					}
					else if (Mundo.GetConstr(auxCont, auxLoop2) is Industria) {
						auxCont3++;
					}
				}
			}
			// All four objectives are reassigned on every call, overwriting the previous check's
			// results.
			listObjetivos[0].completou = Mundo.listaEspeciais.IndexOf(typeof(Cooperativa)) != - 1;
			listObjetivos[1].completou = auxCont2 >= 3;
			listObjetivos[2].completou = auxCont3 >= 2;
			listObjetivos[3].completou = Mundo.Crimes <= 3;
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
