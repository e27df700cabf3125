/*
 * Builds level 5, an 11x11 map. All tiles start as grass. Forest tiles are scattered over it, and
 * a river fills every tile whose second index is 3. The building grid is then cleared and a fixed
 * starting town is placed. Missions are handed out in order: Lv5_Q1 first, then Lv5_Q2. A new
 * mission is given only when none is active and the mission has not been finished. Piece
 * generation is left entirely to the base scenario.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameCore
{
    class Level5 : Cenario
    {
        internal override bool GeraMissao()
        {
            #region Level 5
            // An active mission blocks new ones, so at most one level-5 mission is running at a
            // time.
            if (Mundo.MissaoAtual == null)
            {
                // Finished missions are skipped, so after Lv5_Q1 is finished the next call starts
                // Lv5_Q2. Once both are finished, the method returns false.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv5_Q1))
                {
                    Mundo.MissaoAtual = new Lv5_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv5_Q2))
                {
                    Mundo.MissaoAtual = new Lv5_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }
            #endregion
            return false;
        }
        internal override void Iniciar()
        {
            // Set before base.Iniciar, so the base start-up already sees mission number 5.
            nroMissao = 5;
            base.Iniciar();
        }
        protected override void Configurar()
        {
            base.Configurar();
            // The level lasts 200 rounds.
            NumRounds = 200;
            QuantAguaPotavel = 10;

            // Absorção de CO2 pela vegetação
            AbsCO2 = 0.4;



            // Fills all 121 tiles with grass first, so the assignments below only need to list the
            // tiles that differ.
            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    Terra[i, j] = Terreno.CriaGrama();
                }
            }

            // Forest tiles; none of them lies on the river line or under a starting building
            // below.
            Terra[0, 1] = Terreno.CriaFloresta();
            Terra[0, 2] = Terreno.CriaFloresta();
            Terra[0, 4] = Terreno.CriaFloresta();
            Terra[1, 2] = Terreno.CriaFloresta();
            Terra[2, 2] = Terreno.CriaFloresta();
            Terra[3, 7] = Terreno.CriaFloresta();
            Terra[4, 7] = Terreno.CriaFloresta();
            Terra[4, 8] = Terreno.CriaFloresta();
            Terra[5, 7] = Terreno.CriaFloresta();
            Terra[5, 8] = Terreno.CriaFloresta();
            Terra[6, 8] = Terreno.CriaFloresta();
            Terra[9, 2] = Terreno.CriaFloresta();
            Terra[9, 4] = Terreno.CriaFloresta();
            Terra[10, 1] = Terreno.CriaFloresta();
            Terra[10, 2] = Terreno.CriaFloresta();
            Terra[10, 4] = Terreno.CriaFloresta();
            Terra[10, 5] = Terreno.CriaFloresta();

            // rio
            Terra[0, 3] = Terreno.CriaRio();
            // Together with the row-0 entry above, this makes the river span indices 0 to 10 on
            // the first axis at second index 3, crossing the whole map.
            Terra[1, 3] = Terreno.CriaRio();
            Terra[2, 3] = Terreno.CriaRio();
            Terra[3, 3] = Terreno.CriaRio();
            Terra[4, 3] = Terreno.CriaRio();
            Terra[5, 3] = Terreno.CriaRio();
            Terra[6, 3] = Terreno.CriaRio();
            Terra[7, 3] = Terreno.CriaRio();
            Terra[8, 3] = Terreno.CriaRio();
            Terra[9, 3] = Terreno.CriaRio();
            Terra[10, 3] = Terreno.CriaRio();

            // Folha em branco
            for (int i = 10; i >= 0; i--)
            {
                for (int j = 10; j >= 0; j--)
                {
                    // Empties every building slot before the fixed layout is placed, so no
                    // building left from earlier stays on the map.
                    Constr[i, j] = null;
                }
            }

            // Inicial - divide horizontal

            setConstr(1, 5, new Industria(), 1);
            // None of the starting buildings lands on a forest tile or on the river line.
            setConstr(1, 6, new Policia(), 2);
            setConstr(1, 10, new Aterro(), 1);
            setConstr(2, 4, new Termica(), 2);
            setConstr(2, 5, new Industria(), 2);
            setConstr(3, 5, new Industria(), 1);
            setConstr(6, 5, new Residencia(), 1);
            setConstr(6, 6, new Residencia(), 1);
            setConstr(7, 4, new Hospital(), 1);
            setConstr(7, 5, new Comercio(), 3);
            setConstr(7, 6, new Policia(), 2);
            setConstr(7, 7, new Escola(), 1);
            setConstr(8, 4, new Residencia(), 2);
            setConstr(8, 5, new Praca(), 1);
            setConstr(8, 6, new Praca(), 1);
            setConstr(9, 6, new Residencia(), 3);
            setConstr(9, 7, new Comercio(), 1);
        }

        internal override bool GeraPeca(ref Peca p, ref List<Type> l)
        {
            // Adds nothing, so level 5 uses the base piece generation unchanged.
            return base.GeraPeca(ref p, ref l);
        }
    }
}
