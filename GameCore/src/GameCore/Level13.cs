/*
 * Sets up campaign mission 13. Iniciar stores the mission number and then runs the base start-up.
 * Configurar applies the base settings, overrides the limits, builds an 11 by 11 grass map with a
 * river along the y = 2 line and five forest tiles, clears every construction and then places a
 * fixed layout. GeraMissao hands out the level's two quests in order: it starts Lv13_Q1 first, and
 * Lv13_Q2 only once Q1 is in the finished list. Neither quest is started while Mundo.MissaoAtual
 * is non-null.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;


namespace GameCore
{
    /// <summary>
    /// Missao 13 do modo campanha
    /// </summary>
    internal class Level13 : Cenario
    {
        /// <summary>
        /// Returns true only when it starts a quest. It returns false if a mission is already
        /// running or if both Lv13 quests appear in Mundo.missoesFinalizadas.
        /// </summary>
        override internal bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv13_Q1))
                {
                    Mundo.MissaoAtual = new Lv13_Q1();
                    // iniciar is called on the new quest after it is stored in MissaoAtual, so
                    // anything iniciar reads from Mundo.MissaoAtual already sees it.
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else
                    if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv13_Q2))
                    {
                        Mundo.MissaoAtual = new Lv13_Q2();
                        Mundo.MissaoAtual.iniciar();

                        return true;
                    }
            }

            return false;

        }
        override internal void Iniciar()
        {
            // nroMissao is set before base.Iniciar, so the base start-up runs with 13 already in
            // place.
            nroMissao = 13;

            base.Iniciar();
        }
        protected override void Configurar()
        {
            // The base configuration runs first, so every limit, tile and construction assigned
            // below overrides whatever it set.
            base.Configurar();

            NumRounds = 200;
            QuantAguaPotavel = 50;
            AbsCO2 = .4;

            // Both grid loops are hard-coded to 11, so Terra and Constr must be at least 11 by 11
            // or these writes throw IndexOutOfRangeException.
            for (int x = 0; x < 11; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    Terra[x, y] = Terreno.CriaGrama();
                }
            }
            // Overwrites the whole y = 2 line from x = 0 to 10: one PontaNascente tile, one
            // Nascente tile, then nine Rio tiles out to the edge.
            Terra[0, 2] = Terreno.CriaPontaNascente();
            Terra[1, 2] = Terreno.CriaNascente();
            Terra[2, 2] = Terreno.CriaRio();
            Terra[3, 2] = Terreno.CriaRio();
            Terra[4, 2] = Terreno.CriaRio();
            Terra[5, 2] = Terreno.CriaRio();
            Terra[6, 2] = Terreno.CriaRio();
            Terra[7, 2] = Terreno.CriaRio();
            Terra[8, 2] = Terreno.CriaRio();
            Terra[9, 2] = Terreno.CriaRio();
            Terra[10, 2] = Terreno.CriaRio();

            // None of the placements below uses the forest tiles at (4,6), (4,7), (5,7), (6,7) and
            // (9,1).
            Terra[4, 6] = Terreno.CriaFloresta();
            Terra[4, 7] = Terreno.CriaFloresta();
            Terra[5, 7] = Terreno.CriaFloresta();
            Terra[6, 7] = Terreno.CriaFloresta();
            Terra[9, 1] = Terreno.CriaFloresta();

            // Clears every construction slot before placement; walking the grid in reverse gives
            // the same result as walking it forward.
            for (int x = 10; x >= 0; x--)
            {
                for (int y = 10; y >= 0; y--)
                {
                    Constr[x, y] = null;
                }
            }
            //x y c n

            setConstr(0, 5, new Residencia(), 4);
            setConstr(0, 6, new Comercio(), 5);
            setConstr(0, 7, new Residencia(), 4);
            setConstr(0, 8, new Solar(), 1);
            setConstr(1, 6, new Hospital(), 2);
            setConstr(1, 7, new Praca(), 2);
            setConstr(1, 8, new Escola(), 3);
            setConstr(2, 0, new Praca(), 3);
            setConstr(2, 1, new Residencia(), 3);
            setConstr(2, 7, new Residencia(), 3);
            setConstr(2, 8, new Policia(), 2);
            setConstr(3, 0, new Comercio(), 5);
            setConstr(3, 1, new Residencia(), 5);
            setConstr(3, 3, new Residencia(), 4);
            setConstr(3, 4, new Comercio(), 4);
            setConstr(4, 0, new Residencia(), 5);
            setConstr(4, 1, new Escola(), 3);
            // The only constructions on the river line are these two Hidro plants at x = 4 and x =
            // 7; the other cells on y = 2 stay empty.
            setConstr(4, 2, new Hidro(), 3);
            setConstr(7, 2, new Hidro(), 3);
            setConstr(4, 3, new Comercio(), 4);
            setConstr(4, 4, new Residencia(), 2);
            setConstr(4, 9, new Praca(), 2);
            setConstr(5, 0, new Comercio(), 5);
            setConstr(5, 1, new Residencia(), 3);
            setConstr(5, 3, new Residencia(), 3);
            setConstr(5, 4, new Policia(), 3);
            setConstr(5, 9, new Praca(), 3);
            setConstr(6, 0, new Praca(), 3);
            setConstr(6, 1, new Policia(), 3);
            setConstr(6, 3, new Residencia(), 2);
            setConstr(6, 4, new Comercio(), 2);
            setConstr(6, 5, new Escola(), 2);
            setConstr(7, 0, new Comercio(), 4);
            setConstr(7, 1, new Residencia(), 3);
            setConstr(7, 3, new Comercio(), 3);
            setConstr(7, 4, new Residencia(), 2);

            setConstr(8, 0, new Residencia(), 4);
            setConstr(8, 1, new Hospital(), 2);
            setConstr(8, 3, new Residencia(), 4);
            setConstr(8, 4, new Residencia(), 3);
            setConstr(8, 7, new Policia(), 2);
            setConstr(8, 8, new Industria(), 2);
            setConstr(9, 0, new Praca(), 3);
            // Industria takes (8,8) and x = 9 from y = 6 to 9, five in all, and the single Aterro
            // sits in the far corner at (10,10).
            setConstr(9, 6, new Industria(), 1);
            setConstr(9, 7, new Industria(), 1);
            setConstr(9, 8, new Industria(), 1);
            setConstr(9, 9, new Industria(), 1);
            setConstr(10, 10, new Aterro(), 1);
        }
    }
}
