/*
 * Defines four missions that share one pattern. Each constructor sets up the objective texts, the
 * round limit, an unlock reward and a lose-game penalty. Each check clears the objectives, marks
 * each one from the world state and lets compObjetivos decide. verificaMissao keeps the base
 * result unless every condition holds, and then it reports Completou and stores the result in
 * EstadoMissao. Some missions also charge cash in finalizar.
 */
using System;
using System.Linq;
using System.Text;
using CityRain;

namespace GameCore
{
	class Lv18_Q1 : Missao
	{
		internal Lv18_Q1() : base()
		{
			this.EnumMissao = eTodasMissoes.Lv18_Q1;
			this.Descricao = GameCore.Mundo.Textos.GetString(eStrings.DescLv18Q1);
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl18Q1N1))); //1
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl18Q1N2))); //2
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl18Q1N3))); //3
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl18Q1N4))); //4
			Tempo = 100;
			Recompensa.Add(ePremiosMissao.Libera_CentroUrbanismo);
			Castigo.Add(ePremiosMissao.Perde_Jogo);
		}
		
		internal override void finalizar()
		{
			base.finalizar();
		}
		
		private bool verificaCondicao()
		{
			zeraObjetivos();
			// Each special-building objective only looks at whether the type is in listaEspeciais.
			listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(GameCore.CentroEngenharia));
			listObjetivos[1].completou = Mundo.listaEspeciais.Contains(typeof(GameCore.CentroEstatistica));
			// Cash and population are checked against minimum values, and reaching the value
			// exactly is enough.
			listObjetivos[2].completou = Mundo.Caixa >= 12000;
			listObjetivos[3].completou = Mundo.Popu >= 110000;
			return compObjetivos();
		}
		
		internal override eResMissao verificaMissao()
		{
			// A met condition overrides whatever the base check returned.
			eResMissao er = base.verificaMissao();
			if (verificaCondicao())
				er = eResMissao.Completou;
			return this.EstadoMissao = er;
		}
	}
	
	class Lv15_Q2 : Missao
	{
		internal Lv15_Q2()
			: base()
		{
			this.Nome = "O planeta dos carros II ";
			this.EnumMissao = eTodasMissoes.Lv15_Q2;
			this.Descricao = GameCore.Mundo.Textos.GetString(eStrings.DescLv15Q2);
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl15Q2N1))); //1
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl15Q2N2))); //2
			Tempo = 30;
			Recompensa.Add(ePremiosMissao.Libera_Metro);
			Castigo.Add(ePremiosMissao.Perde_Jogo);
		}
		
		internal override void finalizar()
		{
			// Finishing takes away the 6000 that the cash objective required.
			Mundo.Caixa -= 6000;
			base.finalizar();
		}
		
		private bool verificaCondicao()
		{
			zeraObjetivos();
			listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(GameCore.Bombeiros));
			listObjetivos[1].completou = Mundo.Caixa >= 6000;
			return compObjetivos();
		}
		
		internal override eResMissao verificaMissao()
		{
			eResMissao er = base.verificaMissao();
			if (verificaCondicao())
				er = eResMissao.Completou;
			return this.EstadoMissao = er;
		}
	}
	
	class Lv12_Q2 : Missao
	{
		internal Lv12_Q2() : base()
		{
			this.Nome = "Furia da Natureza";
			this.EnumMissao = eTodasMissoes.Lv12_Q2;
			this.Descricao = GameCore.Mundo.Textos.GetString(eStrings.DescLv12Q2);
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl12Q2N1)));
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl12Q2N2)));
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl12Q2N3)));
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl12Q2N5)));
			Tempo = 40;
			Recompensa.Add(ePremiosMissao.Libera_FabricaDeFiltros);
			Castigo.Add(ePremiosMissao.Perde_Jogo);
		}
		
		private bool verificaCondicao()
		{
			zeraObjetivos();
			listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(GameCore.ONG));
			listObjetivos[1].completou = Mundo.listaEspeciais.Contains(typeof(GameCore.Cooperativa));
			listObjetivos[2].completou = Mundo.listaEspeciais.Contains(typeof(GameCore.JardimBotanico));
			// List index 3 holds this fourth objective, with its text loaded from ObjLvl12Q2N5.
			listObjetivos[3].completou = Mundo.listaEspeciais.Contains(typeof(GameCore.GuardaFlorestal));
			return compObjetivos();
		}
		
		internal override eResMissao verificaMissao()
		{
			eResMissao er = base.verificaMissao();
			if (verificaCondicao())
				er = eResMissao.Completou;
			
			return this.EstadoMissao = er;
		}
	}
	
	class Lv5_Q1 : Missao
	{
		internal Lv5_Q1() : base()
		{
			this.Nome = "Não sabe aonde jogar fora?";
			this.EnumMissao = eTodasMissoes.Lv5_Q1;
			this.Descricao = GameCore.Mundo.Textos.GetString(eStrings.DescLv5Q1);
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl5Q1N1)));
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl5Q1N2)));
			listObjetivos.Add(new ObjetivoMissao(GameCore.Mundo.Textos.GetString(eStrings.ObjLvl5Q1N3)));
			Tempo = 50;
			Recompensa.Add(ePremiosMissao.Libera_TratamentoDeEsgoto);
			Castigo.Add(ePremiosMissao.Perde_Jogo);
		}
		
		internal override void finalizar()
		{
			// Takes away the 4000 that the cash objective required.
			Mundo.Caixa -= 4000;
			base.finalizar();
		}

		private bool verificaCondicao()
		{
			zeraObjetivos();
			int count = 0;
			// Counts water tiles in the 3x3 block around each level-2 school, including the
			// school's own tile. Counts from all schools are added together, so a water tile next
			// to two schools counts twice, and two water tiles anywhere among them are enough.
			for (int i = 0; i < Mundo.LimiteX; i++)
			{
				for (int j = 0; j < Mundo.LimiteY; j++)
				{
					if (Mundo.GetConstr(i, j) is GameCore.Escola && Mundo.GetConstr(i, j).Nivel == 2)
					{
						for (int l = -1; l <= 1; l++)
						{
							for (int k = -1; k <= 1; k++)
							{
								// posValida keeps the neighbor lookups inside the map at edges and
								// corners.
								if (Mundo.posValida(i + l, j + k))
								{
									if (GameCore.Terreno.IsAgua(Mundo.GetTerra(i + l, j + k).Tipo))
									   count++;
								}
							}
						}
					}
				}
			}
			listObjetivos[0].completou = count >= 2;
			// IndexOf returns -1 when the type is missing, so this objective is met only when the
			// type is in the list.
			listObjetivos[1].completou = Mundo.listaEspeciais.IndexOf(typeof(GameCore.Cooperativa)) != -1;
			listObjetivos[2].completou = Mundo.Caixa >= 4000;
			return compObjetivos();
		}
		
		internal override eResMissao verificaMissao()
		{
			eResMissao er = base.verificaMissao();
			if (verificaCondicao())
				er = eResMissao.Completou;
			return this.EstadoMissao = er;
		}
	}
}
