/*
 * Sets up campaign level 16 and its missions. Configurar runs the base setup and then sets 200
 * rounds, drinking water and CO2 absorption. It fills an 11 by 11 grid with grass and forest,
 * clears every building and places a fixed layout. GeraMissao starts the first unfinished mission
 * of Lv16_Q1, Q2 and Q3, in that order. During Lv16_Q3, GeraPeca sends large pieces into the
 * world's next-piece slot instead of using the base generator.
 */
using System;
using System.Collections.Generic;
using CityRain;

namespace GameCore
{
    internal class Level16 : Cenario
    {
        /// <summary>
        /// Returns true only when it has just created and started a mission.
        /// </summary>
        internal override bool GeraMissao()
        {
            // A mission already in progress is never replaced, so the method returns false.
            if (Mundo.MissaoAtual == null)
            {
                // Finished missions are skipped in order. For example, with Q1 finished and Q2
                // not, Q2 starts.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv16_Q1))
                {
                    Mundo.MissaoAtual = new Lv16_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv16_Q2))
                {
                    Mundo.MissaoAtual = new Lv16_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv16_Q3))
                {
                    Mundo.MissaoAtual = new Lv16_Q3();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }            
            // Also reached when all three missions are finished, so the level offers no further
            // missions.
            return false;
        }

        internal override void Iniciar()
        {
            // Set before base.Iniciar runs, so the base start-up code sees this level's number.
            nroMissao = 16;
            base.Iniciar();
        }

        protected override void Configurar()
        {
            // The base setup runs first, so the values below override whatever it sets.
            base.Configurar();
            NumRounds = 200;
            QuantAguaPotavel = 20;
            AbsCO2 = 35d;            
            // Indices run from 0 to 10, so Terra must be at least 11 by 11. Every tile becomes
            // grass first, and the forest tiles below then overwrite single cells.
            for (int x = 0; x < 11; x++)
                for (int y = 0; y < 11; y++)
                    Terra[x, y] = Terreno.CriaGrama();
            // Forest tiles include a block at x 4 to 10, y 2 to 4.
            Terra[0, 8] = Terreno.CriaFloresta();
            Terra[0, 9] = Terreno.CriaFloresta();
            Terra[0, 10] = Terreno.CriaFloresta();
            Terra[1, 2] = Terreno.CriaFloresta();
            Terra[1, 9] = Terreno.CriaFloresta();
            Terra[1, 10] = Terreno.CriaFloresta();
            Terra[2, 10] = Terreno.CriaFloresta();
            Terra[3, 3] = Terreno.CriaFloresta();
            Terra[4, 2] = Terreno.CriaFloresta();
            Terra[4, 3] = Terreno.CriaFloresta();
            Terra[4, 4] = Terreno.CriaFloresta();
            Terra[5, 2] = Terreno.CriaFloresta();
            Terra[5, 3] = Terreno.CriaFloresta();
            Terra[5, 4] = Terreno.CriaFloresta();
            Terra[6, 2] = Terreno.CriaFloresta();
            Terra[6, 3] = Terreno.CriaFloresta();
            Terra[6, 4] = Terreno.CriaFloresta();
            Terra[7, 2] = Terreno.CriaFloresta();
            Terra[7, 3] = Terreno.CriaFloresta();
            Terra[7, 4] = Terreno.CriaFloresta();
            Terra[8, 0] = Terreno.CriaFloresta();
            Terra[8, 2] = Terreno.CriaFloresta();
            Terra[8, 3] = Terreno.CriaFloresta();
            Terra[8, 4] = Terreno.CriaFloresta();
            Terra[8, 10] = Terreno.CriaFloresta();
            Terra[9, 2] = Terreno.CriaFloresta();
            Terra[9, 3] = Terreno.CriaFloresta();
            Terra[9, 4] = Terreno.CriaFloresta();
            Terra[10, 2] = Terreno.CriaFloresta();
            Terra[10, 3] = Terreno.CriaFloresta();
            Terra[10, 4] = Terreno.CriaFloresta();            
            //eixo x, y
            //ordena decresente
            for (int x = 10; x >= 0;x--)
                for (int y = 10; y >= 0; y--)
                    Constr[x, y] = null;
            // Arguments are x, y, the new building, and a value from 1 to 4 that differs between
            // buildings of the same type. The grid is cleared first, so only these calls place
            // buildings.
            setConstr(0, 2, new Praca(), 2);
            setConstr(0, 6, new Industria(), 3);
            setConstr(1, 4, new Hospital(), 2);
            setConstr(1, 5, new Policia(), 2);
            setConstr(2, 0, new Industria(), 4);
            setConstr(2, 2, new Termica(), 1);
            setConstr(2, 5, new Residencia(), 4);
            setConstr(2, 6, new Praca(), 2);
            setConstr(2, 7, new Praca(), 2);
            setConstr(3, 0, new Industria(), 2);
            setConstr(3, 1, new Policia(), 2);
            setConstr(3, 2, new Termica(), 2);            
            setConstr(3, 5, new Comercio(), 4);
            setConstr(3, 6, new Residencia(), 3);
            setConstr(3, 9, new Escola(), 2);
            setConstr(4, 0, new Industria(), 4);
            setConstr(4, 1, new Praca(), 2);
            setConstr(4, 5, new Residencia(), 4);
            setConstr(4, 6, new Escola(), 2);
            setConstr(4, 8, new Policia(), 1);
            setConstr(4, 9, new Residencia(), 4);
            setConstr(5, 0, new Industria(), 3);
            setConstr(5, 1, new Praca(), 2);
            setConstr(5, 5, new Policia(), 2);
            setConstr(5, 6, new Hospital(), 2);
            setConstr(5, 8, new Residencia(), 4);
            setConstr(5, 9, new Comercio(), 3);
            setConstr(6, 0, new Termica(), 2);
            setConstr(6, 5, new Residencia(), 4);
            setConstr(6, 6, new Comercio(), 4);
            setConstr(6, 8, new Comercio(), 4);
            setConstr(6, 9, new Residencia(), 4);
            setConstr(7, 0, new Termica(), 2);
            setConstr(7, 5, new Residencia(), 4);
            setConstr(7, 7, new Escola(), 1);
            setConstr(7, 10, new Aterro(), 1);
            setConstr(8, 5, new Comercio(), 4);
            setConstr(8, 6, new Policia(), 2);
            setConstr(8, 8, new Praca(), 2);
            setConstr(8, 9, new Praca(), 2);
            setConstr(9, 6, new Praca(), 2);
            setConstr(9, 8, new Escola(), 1);
            setConstr(10, 7, new Residencia(), 2);
            setConstr(10, 8, new Residencia(), 4);
            setConstr(10, 9, new Residencia(), 3);
        }

        /// <summary>
        /// In Lv16_Q3 the passed piece is left untouched and the result goes to Mundo.proxPeca.
        /// Every other mission, or no mission at all, falls through to the base generator.
        /// </summary>
        internal override bool GeraPeca(ref Peca p, ref List<Type> l)
        {
            if (Mundo.MissaoAtual != null && Mundo.MissaoAtual.EnumMissao == eTodasMissoes.Lv16_Q3)
            {
                // Starts as null and is passed by reference, so gerarPecaGrande must assign the
                // array that proxPeca then receives.
                Peca[] pecas=null;
                Mundo.gerarPecaGrande(ref pecas, ref l);
                Mundo.proxPeca = pecas;
                return true;
            }

            return base.GeraPeca(ref p,ref l);
        }
    }
}
