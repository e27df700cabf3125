/*
 * Scenario 9 on an 11x11 grid. Its setup fills the terrain with grass, then adds rivers, springs
 * and forests, clears every construction and places the starting buildings with their levels. Its
 * missions run in a fixed order, Lv9_Q1 and then Lv9_Q2, and it forces special pieces on round 2
 * and late in the second mission.
 */
using System;
using System.Collections.Generic;
using GameCore;

namespace GameCore
{
	class Level9 : Cenario
	{
		internal override bool GeraMissao()
		{
            // A new mission is chosen only when none is running, and the result is true only when
            // one was started.
            if (Mundo.MissaoAtual == null)
			{
                // The first unfinished mission in the order Q1, Q2 is started, and when both are
                // finished nothing is started.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv9_Q1))
				{
                    Mundo.MissaoAtual = new Lv9_Q1();
                    Mundo.MissaoAtual.iniciar();
					return true;
				}
                else if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv9_Q2))
				{
                    Mundo.MissaoAtual = new Lv9_Q2();
                    Mundo.MissaoAtual.iniciar();
					return true;
				}
			}
			return false;
		}

		internal override void Iniciar()
		{
			nroMissao = 9;
			base.Iniciar();
		}

		protected override void Configurar()
		{
			base.Configurar();
			NumRounds = 200;
			QuantAguaPotavel = 20;
			AbsCO2 = 0.4;
			// Every cell is set to grass first, and the later lines then overwrite single cells.
			// Indexes are read as [x, y].
			for (int i = 0; i < 11; i++)
			{
				for (int j = 0; j < 11; j++)
				{
					Terra[i, j] = Terreno.CriaGrama();
				}
			}

			for (int i = 0; i <= 3; i++)
				Terra[i, 8] = Terreno.CriaRio();

			// This row has a spring tip at x = 4, a spring at x = 5 and river from x = 6 to 10,
			// and row 6 has the same pattern shifted two cells right.
			Terra[4, 2] = Terreno.CriaPontaNascente();
			Terra[5, 2] = Terreno.CriaNascente();
			for (int i = 6; i <= 10; i++)
				Terra[i, 2] = Terreno.CriaRio();

			Terra[6, 6] = Terreno.CriaPontaNascente();
			Terra[7, 6] = Terreno.CriaNascente();
			for (int i = 8; i <= 10; i++)
				Terra[i, 6] = Terreno.CriaRio();

			Terra[4, 8] = Terreno.CriaFloresta();
			for (int i = 8; i <= 10; i++)
			{
				for (int j = 0; j <= 1; j++)
				{
					Terra[i, j] = Terreno.CriaFloresta();
				}
			}
			Terra[10, 10] = Terreno.CriaFloresta();

			// Every construction slot is cleared before the fixed buildings are placed.
			for (int i = 10; i >= 0; i--)
			{
				for (int j = 10; j >= 0; j--)
				{
					Constr[i, j] = null;
				}
			}

			// The last argument is each building's starting level.
			setConstr(0, 3, new GameCore.Comercio(), 2);
			setConstr(0, 4, new GameCore.Residencia(), 1);
			setConstr(1, 3, new GameCore.Residencia(), 1);
			setConstr(1, 4, new GameCore.Escola(), 1);
			setConstr(1, 5, new GameCore.Residencia(), 1);
			setConstr(1, 6, new GameCore.Comercio(), 3);
			setConstr(1, 9, new GameCore.Residencia(), 1);
			setConstr(2, 3, new GameCore.Praca(), 2);
			setConstr(2, 7, new GameCore.Policia(), 2);
			setConstr(2, 9, new GameCore.Praca(), 2);
			setConstr(3, 4, new GameCore.Hospital(), 2);
			setConstr(3, 5, new GameCore.Comercio(), 1);
			setConstr(4, 3, new GameCore.Residencia(), 1);
			setConstr(4, 4, new GameCore.Comercio(), 2);
			setConstr(5, 3, new GameCore.Residencia(), 1);
			setConstr(5, 4, new GameCore.Residencia(), 2);
			setConstr(5, 10, new GameCore.Industria(), 2);
			setConstr(6, 3, new GameCore.Comercio(), 1);
			setConstr(6, 4, new GameCore.Escola(), 1);
			setConstr(6, 5, new GameCore.Policia(), 2);
			setConstr(6, 8, new GameCore.Termica(), 2);
			setConstr(7, 7, new GameCore.Comercio(), 3);
			setConstr(7, 8, new GameCore.Residencia(), 1);
			setConstr(8, 7, new GameCore.Comercio(), 2);
			setConstr(3, 6, new GameCore.Praca(), 2);
			setConstr(8, 10, new GameCore.Termica(), 1);
		}

		internal override bool GeraPeca(ref Peca p, ref List<Type> l)
		{
			// On round 2 this override takes over the piece choice and skips the base generator.
			if (GameCore.Mundo.rodada == 2)
			{
				GameCore.Prefeitura.mudarPecaAtual(ref p, ref l);
				return true;
			}
            // Applies only while Lv9_Q2 is the current mission and exactly 2 rounds remain.
            if (GameCore.Mundo.MissaoAtual is Lv9_Q2 && GameCore.Mundo.MissaoAtual.RodadasFaltando == 2)
			{
				GameCore.Civil.mudarPecaAtual(ref p, ref l);
				return true;
			}
			return base.GeraPeca(ref p, ref l);
		}
	}
}
