/*
 * Scenario 11 is an 11 by 11 grass map with a river, forest patches and a preset town, played over
 * 200 rounds. It starts mission Lv11_Q1 only when no mission is running and that mission is not
 * yet finished. While Lv11_Q3 is active, piece generation goes to Energia.mudarPecaAtual instead
 * of the default.
 */
using System;
using System.Collections.Generic;

namespace GameCore
{
    class Level11 : Cenario
    {
        /// <summary>
        /// Returns true only when it has started a mission. If a mission is active or Lv11_Q1 is
        /// already finished, nothing changes and it returns false.
        /// </summary>
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null && !Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv11_Q1))
            {
                Mundo.MissaoAtual = new Lv11_Q1();
                Mundo.MissaoAtual.iniciar();
                return true;
            }
            return false;
        }

        internal override void Iniciar()
        {
            nroMissao = 11;
            base.Iniciar();
        }

        /// <summary>
        /// base.Configurar runs first, so the values and cells set after it replace whatever it
        /// set.
        /// </summary>
        protected override void Configurar()
        {
            base.Configurar();
            NumRounds = 200;
            QuantAguaPotavel = 5;
            AbsCO2 = .4;
            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    Terra[i, j] = Terreno.CriaGrama();
                }
            }
            // Cells (5,7) through (10,7) form a water line along second index 7, starting with the
            // spring tip and the spring. The forests at (7,6) and (7,8) lie on either side of the
            // river cell (7,7).
            Terra[5, 7] = Terreno.CriaPontaNascente();
            Terra[6, 7] = Terreno.CriaNascente();
            Terra[7, 7] = Terreno.CriaRio();
            Terra[8, 7] = Terreno.CriaRio();
            Terra[9, 7] = Terreno.CriaRio();
            Terra[10, 7] = Terreno.CriaRio();
            Terra[1, 2] = Terreno.CriaFloresta();
            Terra[2, 2] = Terreno.CriaFloresta();
            Terra[3, 2] = Terreno.CriaFloresta();
            Terra[7, 2] = Terreno.CriaFloresta();
            Terra[7, 6] = Terreno.CriaFloresta();
            Terra[7, 8] = Terreno.CriaFloresta();
            Terra[8, 2] = Terreno.CriaFloresta();
            Terra[8, 8] = Terreno.CriaFloresta();
            Terra[9, 2] = Terreno.CriaFloresta();
            Terra[9, 8] = Terreno.CriaFloresta();

            // Every construction cell is emptied before the preset buildings are placed, so
            // nothing from the base setup remains.
            for (int i = 10; i >= 0; i--)
            {
                for (int j = 10; j >= 0; j--)
                {
                    Constr[i, j] = null;
                }
            }

            setConstr(0, 5, new Termica(), 1);
            setConstr(0, 6, new Industria(), 1);
            setConstr(0, 7, new Industria(), 2);
            setConstr(0, 8, new Industria(), 1);
            setConstr(2, 3, new Termica(), 1);
            setConstr(2, 5, new Praca(), 2);
            setConstr(2, 7, new Policia(), 2);
            setConstr(2, 8, new Hospital(), 1);
            setConstr(3, 8, new Comercio(), 1);
            setConstr(3, 9, new Residencia(), 1);
            setConstr(4, 4, new Policia(), 1);
            setConstr(4, 5, new Industria(), 1);
            setConstr(4, 8, new Residencia(), 1);
            setConstr(4, 9, new Praca(), 2);
            setConstr(5, 5, new Industria(), 1);
            setConstr(6, 3, new Termica(), 1);
        }

		internal override bool GeraPeca(ref Peca p, ref List<Type> l)
		{
			// When no mission is active the default piece generation is used. During Lv11_Q3 the
			// energy piece rotation replaces the
			// default.
			if(Mundo.MissaoAtual != null && Mundo.MissaoAtual.EnumMissao == eTodasMissoes.Lv11_Q3)
			{
				Energia.mudarPecaAtual(ref p, ref l);
				return true;
			}
			return base.GeraPeca(ref p, ref l);
		}
    }
}
