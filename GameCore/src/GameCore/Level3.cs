/*
 * Sets up the third scenario: a grass map with a few forest tiles, one river along row 6 starting
 * from a spring at the west edge, and a town with industry, services and a hydro plant. Whenever
 * no mission is active, the first of Lv3_Q1, Lv3_Q2 and Lv3_Q3 not yet in missoesFinalizadas is
 * started. Piece generation is left to the base scenario.
 */
using Microsoft.Xna.Framework;

namespace GameCore
{
    class Level3 : Cenario
    {
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv3_Q1))
                {
                    Mundo.MissaoAtual = new Lv3_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv3_Q2))
                {
                    Mundo.MissaoAtual = new Lv3_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv3_Q3))
                {
                    Mundo.MissaoAtual = new Lv3_Q3();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }
            return false;
        }

        internal override void Iniciar()
        {
            nroMissao = 3;
            // CO2 starts at -3, a smaller negative value than Level2's -10.
            Mundo.nivelCO2 = -3;
            IgnorarEnergia = true;
            base.Iniciar();
        }

        protected override void Configurar()
        {
            // Runs base.Configurar first so the values assigned below override it.
            base.Configurar();
            this.NumRounds = 200;
            this.QuantAguaPotavel = 3000;
            this.AbsCO2 = .4;

            for (int x = 0; x < Mundo.LimiteX; x++)
            {
                for (int y = 0; y < Mundo.LimiteY; y++)
                {
                    Terra[x, y] = Terreno.CriaGrama();
                }
            }

            Terra[2, 5] = Terreno.CriaFloresta();
            Terra[2, 8] = Terreno.CriaFloresta();
            Terra[3, 3] = Terreno.CriaFloresta();
            Terra[3, 4] = Terreno.CriaFloresta();
            Terra[3, 5] = Terreno.CriaFloresta();
            Terra[3, 8] = Terreno.CriaFloresta();
            // River row: spring tip at (0,6), spring at (1,6), then river from x = 2 to 10. The
            // writes reach x = 10, so the grid must be at least 11 tiles wide.
            Terra[0, 6] = Terreno.CriaPontaNascente();
            Terra[1, 6] = Terreno.CriaNascente();
            Terra[2, 6] = Terreno.CriaRio();
            Terra[3, 6] = Terreno.CriaRio();
            Terra[4, 6] = Terreno.CriaRio();
            Terra[5, 6] = Terreno.CriaRio();
            Terra[6, 6] = Terreno.CriaRio();
            Terra[7, 6] = Terreno.CriaRio();
            Terra[8, 6] = Terreno.CriaRio();
            Terra[9, 6] = Terreno.CriaRio();
            Terra[10, 6] = Terreno.CriaRio();


            // Empties every building slot before the placements below.
            for (int x = Mundo.LimiteX-1; x >= 0 ; x--)
            {
                for (int y = Mundo.LimiteY - 1; y >= 0; y--)
                {
                    Constr[x, y] = null;
                }
            }

            setConstr(0, 0, new Aterro());
            setConstr(0, 2, new Industria());
            setConstr(0, 3, new Industria());
            setConstr(5, 1, new Residencia());
            setConstr(5, 2, new Residencia());
            setConstr(5, 7, new Residencia());
            setConstr(6, 1, new Comercio(), 2);
            setConstr(6, 2, new Escola());
            // The hydro plant sits at (6,6), a tile set to river above.
            setConstr(6, 6, new Hidro());
            setConstr(6, 8, new Comercio());
            setConstr(7, 1, new Residencia());
            setConstr(7, 2, new Hospital());
            setConstr(7, 3, new Policia(), 2);
            setConstr(8, 0, new Comercio());
            setConstr(8, 1, new Residencia());
            setConstr(8, 4, new Termica());
            setConstr(9, 1, new Praca(), 2);
        }
    }
}
