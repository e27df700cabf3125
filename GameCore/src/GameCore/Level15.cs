/*
 * Sets up level 15: an 11×11 grass map split by a river, a prebuilt town, and three quests offered
 * one at a time.
 */
using System;
namespace GameCore
{
	internal class Level15:Cenario
	{
		/// <summary>
		/// Only when no quest is running, starts the first of Q1, Q2, Q3 not yet in
		/// missoesFinalizadas and returns true; returns false when one is active or all three are
		/// done.
		/// </summary>
		internal override bool GeraMissao()
		{
			if (Mundo.MissaoAtual == null) {
				if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv15_Q1)) {
					Mundo.MissaoAtual = new Lv15_Q1();
					Mundo.MissaoAtual.iniciar();
					return true;
				}
				if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv15_Q2)) {
					Mundo.MissaoAtual = new Lv15_Q2();
					Mundo.MissaoAtual.iniciar();
					return true;
				}
				if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv15_Q3)) {
					Mundo.MissaoAtual = new Lv15_Q3();
					Mundo.MissaoAtual.iniciar();
					return true;
				}
			}
			return false;
		}

		internal override void Iniciar()
		{
			nroMissao = 15;
			base.Iniciar();
		}

		protected override void Configurar()
		{
			// base.Configurar runs first so the values and tiles set below take precedence over
			// anything it sets.
			base.Configurar();
			//numRounds recebe
			NumRounds = 200;
			QuantAguaPotavel = 20;
			//recebe absorcao co2
			AbsCO2 = 0.4;
			for (int i = 0; i < 11; i++) {
				for (int j = 0; j < 11; j++) {
					Terra[i, j] = Terreno.CriaGrama();
				}
			}
			// The river runs through every column at row index 5, from x 0 to 10, with forest
			// tiles flanking it at x 8 to 10.
			Terra[0, 5] = Terreno.CriaRio();
			Terra[1, 5] = Terreno.CriaRio();
			Terra[2, 5] = Terreno.CriaRio();
			Terra[3, 5] = Terreno.CriaRio();
			Terra[4, 5] = Terreno.CriaRio();
			Terra[5, 5] = Terreno.CriaRio();
			Terra[7, 5] = Terreno.CriaRio();
			Terra[6, 5] = Terreno.CriaRio();
			Terra[8, 5] = Terreno.CriaRio();
			Terra[9, 5] = Terreno.CriaRio();
			Terra[10, 5] = Terreno.CriaRio();
			Terra[8, 4] = Terreno.CriaFloresta();
			Terra[8, 6] = Terreno.CriaFloresta();
			Terra[9, 4] = Terreno.CriaFloresta();
			Terra[9, 6] = Terreno.CriaFloresta();
			Terra[10, 3] = Terreno.CriaFloresta();
			Terra[10, 4] = Terreno.CriaFloresta();
			Terra[10, 6] = Terreno.CriaFloresta();
			Terra[10, 7] = Terreno.CriaFloresta();
			// All building slots are cleared before the starting buildings are placed.
			for (int y = 10; y >= 0; y--) {
				for (int x = 10; x >= 0; x--) {
					Constr[x, y] = null;
				}
			}
			setConstr(0, 2, new Termica(), 2);
			setConstr(0, 3, new Industria(), 4);
			setConstr(0, 4, new Industria(), 2);
			setConstr(2, 3, new Policia(), 2);
			setConstr(2, 6, new Residencia(), 1);
			setConstr(3, 3, new Residencia(), 4);
			setConstr(3, 4, new Comercio(), 4);
			setConstr(3, 6, new Comercio(), 3);
			setConstr(4, 4, new Residencia(), 1);
			setConstr(4, 6, new Residencia(), 1);
			setConstr(4, 7, new Hospital(), 2);
			setConstr(5, 6, new Residencia(), 2);
			setConstr(5, 7, new Policia(), 3);
			setConstr(5, 8, new Praca(), 1);
			setConstr(6, 6, new Comercio(), 2);
			setConstr(6, 7, new Residencia(), 3);
			setConstr(6, 8, new Praca(), 1);
			// The hydroelectric plant sits at (7, 5), on a river tile.
			setConstr(7, 5, new Hidro(), 2);
			setConstr(7, 6, new Residencia(), 3);
			setConstr(7, 7, new Escola(), 2);
			setConstr(7, 8, new Praca(), 1);
		}
	}
}
