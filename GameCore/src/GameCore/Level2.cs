/*
 * Sets up the second scenario: a grass map with forest patches and two rivers, a pre-built town,
 * and a landfill that already holds trash. Whenever no mission is active, the first of Lv2_Q1,
 * Lv2_Q2 and Lv2_Q3 not yet in Mundo.missoesFinalizadas is started. While Lv2_Q1 runs, piece
 * generation swaps the falling piece at fixed countdown values; otherwise it falls back to the
 * base generator.
 */
namespace GameCore
{
    class Level2 : Cenario
    {
        /// <summary>
        /// Returns true only when it started a mission. It returns false while a mission is active
        /// or once all three are finished.
        /// </summary>
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv2_Q1))
                {
                    Mundo.MissaoAtual = new Lv2_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv2_Q2))
                {
                    Mundo.MissaoAtual = new Lv2_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv2_Q3))
                {
                    Mundo.MissaoAtual = new Lv2_Q3();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }
            return false;
        }

        internal override void Iniciar()
        {
            nroMissao = 2;
            // CO2 starts at -10, a larger negative value than Level3's -3.
            Mundo.nivelCO2 = -10;
            IgnorarEnergia = true;
            base.Iniciar();
        }
        protected override void Configurar()
        {
            // Calls base first so the round count, drinking water and CO2 absorption set below
            // replace anything it assigned.
            base.Configurar();
            this.NumRounds = 200;
            this.QuantAguaPotavel = 3000;
            AbsCO2 = .4;
            // Every tile starts as grass, and the assignments after the loop overwrite single
            // tiles.
            for (int x = 0; x < Mundo.LimiteX; x++)
            {
                for (int y = 0; y < Mundo.LimiteY; y++)
                {
                    Terra[x, y] = Terreno.CriaGrama();
                }
            }
            Terra[1, 9] = Terreno.CriaFloresta();

            Terra[2, 4] = Terreno.CriaFloresta();
            Terra[2, 9] = Terreno.CriaFloresta();

            Terra[3, 9] = Terreno.CriaFloresta();
            
            Terra[4, 8] = Terreno.CriaFloresta();
            
            Terra[5, 3] = Terreno.CriaFloresta();
            
            Terra[6, 3] = Terreno.CriaFloresta();
            Terra[6, 5] = Terreno.CriaFloresta();

            Terra[7, 3] = Terreno.CriaFloresta();
            
            Terra[8, 3] = Terreno.CriaFloresta();

            // Terrain writes reach x = 10 and y = 9, so this layout needs a grid at least 11 tiles
            // wide and 10 tall.
            Terra[0, 8] = Terreno.CriaRio();
            Terra[1, 8] = Terreno.CriaRio();
            Terra[2, 8] = Terreno.CriaRio();
            Terra[3, 8] = Terreno.CriaRio();

            // Second river: spring tip at (3,4), spring at (4,4), then river from x = 5 to 10
            // along row 4.
            Terra[3, 4] = Terreno.CriaPontaNascente();
            Terra[4, 4] = Terreno.CriaNascente();
            Terra[5, 4] = Terreno.CriaRio();
            Terra[6, 4] = Terreno.CriaRio();
            Terra[7, 4] = Terreno.CriaRio();
            Terra[8, 4] = Terreno.CriaRio();
            Terra[9, 4] = Terreno.CriaRio();
            Terra[10, 4] = Terreno.CriaRio();


            // Clears every building slot before placing the town. The backward order does not
            // change the result.
            for (int x = Mundo.LimiteX - 1; x >= 0; x--)
            {
                for (int y = Mundo.LimiteY - 1; y >= 0; y--)
                {
                    Constr[x, y] = null;
                }
            }
            setConstr(1, 2, new Residencia());
            setConstr(1, 3, new Residencia());
            setConstr(1, 5, new Residencia(), 2);
            setConstr(2, 2, new Comercio(), 3);
            setConstr(2, 3, new Policia());
            setConstr(3, 2, new Residencia(), 4);
            setConstr(3, 5, new Hospital(), 3);
            setConstr(5, 1, new Industria());
            setConstr(7, 1, new Industria());
            setConstr(7, 8, new Policia());
            // The cast below assumes setConstr left this Aterro at (8,7). The five adicionarLixo
            // calls then give the landfill a starting load.
            setConstr(8, 7, new Aterro(), 2);
            for (int i = 0; i < 5; i++)
                ((Aterro)Constr[8, 7]).adicionarLixo();
            setConstr(9, 9, new Termica());
        }

        internal override bool GeraPeca(ref Peca p, ref System.Collections.Generic.List<System.Type> l)
        {
            if (Mundo.MissaoAtual != null &&
                Mundo.MissaoAtual.EnumMissao == GameCore.eTodasMissoes.Lv2_Q1)
            {
                // Example: with 20 rounds left the current piece is replaced and base generation
                // is skipped. At 19 or 21 rounds the base generator runs.
                int n = Mundo.MissaoAtual.RodadasFaltando;
                if (n == 12 || n == 15 || n == 18 || n == 20 || n == 25)
                {
                    Prefeitura.mudarPecaAtual(ref p, ref l);
                    return true;
                }
            }
            return base.GeraPeca(ref p, ref l);
        }
    }
}
