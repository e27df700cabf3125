/*
 * Sets up the free-play scenario. It starts no missions and takes its time limit and starting cash
 * from Mundo.Customizar. It builds the map by clearing every building slot and then painting one
 * of seven terrain layouts picked at random. Iniciar and Configurar both call their base versions
 * first, so the values written here are the last ones assigned within each method. textToObj turns
 * a short prefixed tag into a new building or terrain object and returns null for any tag it does
 * not know.
 */
using System;

namespace GameCore
{
    /// <summary>
    /// A scenario whose Terra and Constr grids are indexed from 0 to 10 on both axes, 121 cells
    /// each. All of its map content comes from a random pick rather than a fixed layout.
    /// </summary>
    class cenPadrao : Cenario
    {
        /// <summary>
        /// Always reports that no mission was generated, so this scenario never assigns
        /// Mundo.MissaoAtual. Level17, by contrast, walks its mission list.
        /// </summary>
        internal override bool GeraMissao()
        {
            return false;
        }

        /// <summary>
        /// Start-up for a free game: the base start-up runs first, then the quick-game settings
        /// from Mundo.Customizar are copied over the time limit and the cash.
        /// </summary>
        internal override void Iniciar()
        {
            // Runs before the Customizar values, so the flag, limit and cash below overwrite
            // whatever the base start-up assigns to them.
            base.Iniciar();

            // Customizar
            Mundo.limiteDeTempo = Mundo.Customizar.TempoLimiteQuickFlag;
            Mundo.tempoLimite = Mundo.Customizar.TempoLimiteQuick;
            // Current cash and the static Cenario.caixaAnt both receive CaixaInicial, so they hold
            // the same value when play begins. With a CaixaInicial of 500, both start at 500.
            // Because caixaAnt is static, it is shared by every Cenario instance.
            Mundo.Caixa = Mundo.Customizar.CaixaInicial;
			Cenario.caixaAnt = Mundo.Customizar.CaixaInicial;
        }

        /// <summary>
        /// Builds the starting map in three steps: global parameters, an empty building grid, then
        /// one random terrain layout. Constr is cleared but never filled here, so a free game
        /// starts with no building in any slot. Each switch branch writes every Terra cell, either
        /// by a full grass pass followed by features or by 121 explicit assignments.
        /// </summary>
        protected override void Configurar()
        {
            // Parametros Globais
            base.Configurar();
            // 30 drinking water and 0.4 CO2 absorption, compared with 5 and 0.1 in Level17.
            // NumRounds is not assigned in this method.
            QuantAguaPotavel = 30;
            AbsCO2 = 0.4;

            #region ConstrLimpa
            // Visits all 121 cells from index 10 down to 0. Each assignment is independent, so the
            // loop direction has no effect; the result is a grid with null in every slot.
            for (int i = 10; i >= 0; i--)
            {
                for (int j = 10; j >= 0; j--)
                {
                    Constr[i, j] = null;
                }
            }
            #endregion

            // Random.Next(7) returns an integer from 0 to 6, one value per numbered case, so each
            // of the seven layouts has an equal chance on each call. A new Random is created for
            // each Configurar call.
            Random def = new Random();
            switch (def.Next(7))
            {
                // Writes all 121 cells one by one, with no grass pre-fill. A river runs down
                // column 5 through every row from 0 to 10, with forest in columns 4 and 6 along
                // its whole length. Extra forest sits at (0,1), (4,9), (5,8), (5,9), (9,1), (9,2)
                // and (10,2). This layout contains no Nascente or PontaNascente tile.
                case 0:
                    Terra[0, 0] = Terreno.CriaGrama();
                    Terra[0, 1] = Terreno.CriaFloresta();
                    Terra[0, 2] = Terreno.CriaGrama();
                    Terra[0, 3] = Terreno.CriaGrama();
                    Terra[0, 4] = Terreno.CriaFloresta();
                    Terra[0, 5] = Terreno.CriaRio();
                    Terra[0, 6] = Terreno.CriaFloresta();
                    Terra[0, 7] = Terreno.CriaGrama();
                    Terra[0, 8] = Terreno.CriaGrama();
                    Terra[0, 9] = Terreno.CriaGrama();
                    Terra[0, 10] = Terreno.CriaGrama();
                    Terra[1, 0] = Terreno.CriaGrama();
                    Terra[1, 1] = Terreno.CriaGrama();
                    Terra[1, 2] = Terreno.CriaGrama();
                    Terra[1, 3] = Terreno.CriaGrama();
                    Terra[1, 4] = Terreno.CriaFloresta();
                    Terra[1, 5] = Terreno.CriaRio();
                    Terra[1, 6] = Terreno.CriaFloresta();
                    Terra[1, 7] = Terreno.CriaGrama();
                    Terra[1, 8] = Terreno.CriaGrama();
                    Terra[1, 9] = Terreno.CriaGrama();
                    Terra[1, 10] = Terreno.CriaGrama();
                    Terra[2, 0] = Terreno.CriaGrama();
                    Terra[2, 1] = Terreno.CriaGrama();
                    Terra[2, 2] = Terreno.CriaGrama();
                    Terra[2, 3] = Terreno.CriaGrama();
                    Terra[2, 4] = Terreno.CriaFloresta();
                    Terra[2, 5] = Terreno.CriaRio();
                    Terra[2, 6] = Terreno.CriaFloresta();
                    Terra[2, 7] = Terreno.CriaGrama();
                    Terra[2, 8] = Terreno.CriaGrama();
                    Terra[2, 9] = Terreno.CriaGrama();
                    Terra[2, 10] = Terreno.CriaGrama();
                    Terra[3, 0] = Terreno.CriaGrama();
                    Terra[3, 1] = Terreno.CriaGrama();
                    Terra[3, 2] = Terreno.CriaGrama();
                    Terra[3, 3] = Terreno.CriaGrama();
                    Terra[3, 4] = Terreno.CriaFloresta();
                    Terra[3, 5] = Terreno.CriaRio();
                    Terra[3, 6] = Terreno.CriaFloresta();
                    Terra[3, 7] = Terreno.CriaGrama();
                    Terra[3, 8] = Terreno.CriaGrama();
                    Terra[3, 9] = Terreno.CriaGrama();
                    Terra[3, 10] = Terreno.CriaGrama();
                    Terra[4, 0] = Terreno.CriaGrama();
                    Terra[4, 1] = Terreno.CriaGrama();
                    Terra[4, 2] = Terreno.CriaGrama();
                    Terra[4, 3] = Terreno.CriaGrama();
                    Terra[4, 4] = Terreno.CriaFloresta();
                    Terra[4, 5] = Terreno.CriaRio();
                    Terra[4, 6] = Terreno.CriaFloresta();
                    Terra[4, 7] = Terreno.CriaGrama();
                    Terra[4, 8] = Terreno.CriaGrama();
                    // (4,9) is the first forest cell right of the river. Together with (5,8) and
                    // (5,9) in the next row, it forms a three-cell cluster on the otherwise grass
                    // right side.
                    Terra[4, 9] = Terreno.CriaFloresta();
                    Terra[4, 10] = Terreno.CriaGrama();
                    Terra[5, 0] = Terreno.CriaGrama();
                    Terra[5, 1] = Terreno.CriaGrama();
                    Terra[5, 2] = Terreno.CriaGrama();
                    Terra[5, 3] = Terreno.CriaGrama();
                    Terra[5, 4] = Terreno.CriaFloresta();
                    Terra[5, 5] = Terreno.CriaRio();
                    Terra[5, 6] = Terreno.CriaFloresta();
                    Terra[5, 7] = Terreno.CriaGrama();
                    Terra[5, 8] = Terreno.CriaFloresta();
                    Terra[5, 9] = Terreno.CriaFloresta();
                    Terra[5, 10] = Terreno.CriaGrama();
                    Terra[6, 0] = Terreno.CriaGrama();
                    Terra[6, 1] = Terreno.CriaGrama();
                    Terra[6, 2] = Terreno.CriaGrama();
                    Terra[6, 3] = Terreno.CriaGrama();
                    Terra[6, 4] = Terreno.CriaFloresta();
                    Terra[6, 5] = Terreno.CriaRio();
                    Terra[6, 6] = Terreno.CriaFloresta();
                    Terra[6, 7] = Terreno.CriaGrama();
                    Terra[6, 8] = Terreno.CriaGrama();
                    Terra[6, 9] = Terreno.CriaGrama();
                    Terra[6, 10] = Terreno.CriaGrama();
                    Terra[7, 0] = Terreno.CriaGrama();
                    Terra[7, 1] = Terreno.CriaGrama();
                    Terra[7, 2] = Terreno.CriaGrama();
                    Terra[7, 3] = Terreno.CriaGrama();
                    Terra[7, 4] = Terreno.CriaFloresta();
                    Terra[7, 5] = Terreno.CriaRio();
                    Terra[7, 6] = Terreno.CriaFloresta();
                    Terra[7, 7] = Terreno.CriaGrama();
                    Terra[7, 8] = Terreno.CriaGrama();
                    Terra[7, 9] = Terreno.CriaGrama();
                    Terra[7, 10] = Terreno.CriaGrama();
                    Terra[8, 0] = Terreno.CriaGrama();
                    Terra[8, 1] = Terreno.CriaGrama();
                    Terra[8, 2] = Terreno.CriaGrama();
                    Terra[8, 3] = Terreno.CriaGrama();
                    Terra[8, 4] = Terreno.CriaFloresta();
                    Terra[8, 5] = Terreno.CriaRio();
                    Terra[8, 6] = Terreno.CriaFloresta();
                    Terra[8, 7] = Terreno.CriaGrama();
                    Terra[8, 8] = Terreno.CriaGrama();
                    Terra[8, 9] = Terreno.CriaGrama();
                    Terra[8, 10] = Terreno.CriaGrama();
                    // Row 9 adds forest at columns 1 and 2, and row 10 adds it at column 2,
                    // forming a small L-shaped patch on the left side near the bottom rows.
                    Terra[9, 0] = Terreno.CriaGrama();
                    Terra[9, 1] = Terreno.CriaFloresta();
                    Terra[9, 2] = Terreno.CriaFloresta();
                    Terra[9, 3] = Terreno.CriaGrama();
                    Terra[9, 4] = Terreno.CriaFloresta();
                    Terra[9, 5] = Terreno.CriaRio();
                    Terra[9, 6] = Terreno.CriaFloresta();
                    Terra[9, 7] = Terreno.CriaGrama();
                    Terra[9, 8] = Terreno.CriaGrama();
                    Terra[9, 9] = Terreno.CriaGrama();
                    Terra[9, 10] = Terreno.CriaGrama();
                    Terra[10, 0] = Terreno.CriaGrama();
                    Terra[10, 1] = Terreno.CriaGrama();
                    Terra[10, 2] = Terreno.CriaFloresta();
                    Terra[10, 3] = Terreno.CriaGrama();
                    Terra[10, 4] = Terreno.CriaFloresta();
                    Terra[10, 5] = Terreno.CriaRio();
                    Terra[10, 6] = Terreno.CriaFloresta();
                    Terra[10, 7] = Terreno.CriaGrama();
                    Terra[10, 8] = Terreno.CriaGrama();
                    Terra[10, 9] = Terreno.CriaGrama();
                    Terra[10, 10] = Terreno.CriaGrama();
                    break;
                // Fills the grid with grass first, so every cell not named below stays grass. The
                // river moves to column 7 and spans rows 0 to 10, with forest in columns 6 and 8
                // along its full length. Two 2 by 2 forest groves sit at rows 1 to 2, columns 2 to
                // 3, and at rows 7 to 8, columns 1 to 2. Like case 0, this layout has no source
                // tile.
                case 1:
                    for (int i = 0; i < 11; i++)
                    {
                        for (int j = 0; j < 11; j++)
                        {
                            Terra[i, j] = Terreno.CriaGrama();
                        }
                    }
                    // Each row from 0 to 10 repeats the same forest, river, forest triple in
                    // columns 6, 7 and 8. Grove cells for rows 1, 2, 7 and 8 are interleaved with
                    // those triples.
                    Terra[0, 6] = Terreno.CriaFloresta();
                    Terra[0, 7] = Terreno.CriaRio();
                    Terra[0, 8] = Terreno.CriaFloresta();
                    Terra[1, 2] = Terreno.CriaFloresta();
                    Terra[1, 3] = Terreno.CriaFloresta();
                    Terra[1, 6] = Terreno.CriaFloresta();
                    Terra[1, 7] = Terreno.CriaRio();
                    Terra[1, 8] = Terreno.CriaFloresta();
                    Terra[2, 2] = Terreno.CriaFloresta();
                    Terra[2, 3] = Terreno.CriaFloresta();
                    Terra[2, 6] = Terreno.CriaFloresta();
                    Terra[2, 7] = Terreno.CriaRio();
                    Terra[2, 8] = Terreno.CriaFloresta();
                    Terra[3, 6] = Terreno.CriaFloresta();
                    Terra[3, 7] = Terreno.CriaRio();
                    Terra[3, 8] = Terreno.CriaFloresta();
                    Terra[4, 6] = Terreno.CriaFloresta();
                    Terra[4, 7] = Terreno.CriaRio();
                    Terra[4, 8] = Terreno.CriaFloresta();
                    Terra[5, 6] = Terreno.CriaFloresta();
                    Terra[5, 7] = Terreno.CriaRio();
                    Terra[5, 8] = Terreno.CriaFloresta();
                    Terra[6, 6] = Terreno.CriaFloresta();
                    Terra[6, 7] = Terreno.CriaRio();
                    Terra[6, 8] = Terreno.CriaFloresta();
                    Terra[7, 1] = Terreno.CriaFloresta();
                    Terra[7, 2] = Terreno.CriaFloresta();
                    Terra[7, 6] = Terreno.CriaFloresta();
                    Terra[7, 7] = Terreno.CriaRio();
                    Terra[7, 8] = Terreno.CriaFloresta();
                    Terra[8, 1] = Terreno.CriaFloresta();
                    Terra[8, 2] = Terreno.CriaFloresta();
                    Terra[8, 6] = Terreno.CriaFloresta();
                    Terra[8, 7] = Terreno.CriaRio();
                    Terra[8, 8] = Terreno.CriaFloresta();
                    Terra[9, 6] = Terreno.CriaFloresta();
                    Terra[9, 7] = Terreno.CriaRio();
                    Terra[9, 8] = Terreno.CriaFloresta();
                    Terra[10, 6] = Terreno.CriaFloresta();
                    Terra[10, 7] = Terreno.CriaRio();
                    Terra[10, 8] = Terreno.CriaFloresta();
                    break;
                // Grass first, then a source pair: PontaNascente at (2,3) and Nascente at (3,3).
                // The river continues down column 3 from row 4 to row 10. The (7,3) river tile is
                // written last, after row 10, but each feature cell is written only once after the
                // grass pass, so the order does not change the final map.
                case 2:
                    for (int i = 0; i < 11; i++)
                    {
                        for (int j = 0; j < 11; j++)
                        {
                            Terra[i, j] = Terreno.CriaGrama();
                        }
                    }
                    Terra[2, 3] = Terreno.CriaPontaNascente();
                    Terra[3, 3] = Terreno.CriaNascente();
                    // The forest splits into two groups. Cells in columns 2 and 4 hug the river
                    // from row 3 to row 10, with gaps; for example, (7,2) and (7,4) stay grass.
                    // Separate clusters on the right are formed by (2,9), (3,6) to (3,9), (4,10),
                    // (5,10), (7,9), (9,7) and (9,8).
                    Terra[2, 9] = Terreno.CriaFloresta();
                    Terra[3, 2] = Terreno.CriaFloresta();
                    Terra[3, 4] = Terreno.CriaFloresta();
                    Terra[3, 6] = Terreno.CriaFloresta();
                    Terra[3, 7] = Terreno.CriaFloresta();
                    Terra[3, 8] = Terreno.CriaFloresta();
                    Terra[3, 9] = Terreno.CriaFloresta();
                    Terra[4, 2] = Terreno.CriaFloresta();
                    Terra[4, 3] = Terreno.CriaRio();
                    Terra[4, 4] = Terreno.CriaFloresta();
                    Terra[4, 10] = Terreno.CriaFloresta();
                    Terra[5, 3] = Terreno.CriaRio();
                    Terra[5, 4] = Terreno.CriaFloresta();
                    Terra[5, 10] = Terreno.CriaFloresta();
                    Terra[6, 2] = Terreno.CriaFloresta();
                    Terra[6, 3] = Terreno.CriaRio();
                    Terra[7, 9] = Terreno.CriaFloresta();
                    Terra[8, 2] = Terreno.CriaFloresta();
                    Terra[8, 3] = Terreno.CriaRio();
                    Terra[9, 2] = Terreno.CriaFloresta();
                    Terra[9, 3] = Terreno.CriaRio();
                    Terra[9, 4] = Terreno.CriaFloresta();
                    Terra[9, 7] = Terreno.CriaFloresta();
                    Terra[9, 8] = Terreno.CriaFloresta();
                    Terra[10, 2] = Terreno.CriaFloresta();
                    Terra[10, 3] = Terreno.CriaRio();
                    Terra[10, 4] = Terreno.CriaFloresta();
                    Terra[7, 3] = Terreno.CriaRio();
                    break;
                // Grass first, then a source pair at (1,6) PontaNascente and (2,6) Nascente. These
                // start a river running straight down column 6 from row 3 to row 10. Only three
                // forest cells, (2,5), (3,5) and (3,7), border the upper part of the stream; below
                // row 3 both banks are grass.
                case 3:
                    for (int i = 0; i < 11; i++)
                    {
                        for (int j = 0; j < 11; j++)
                        {
                            Terra[i, j] = Terreno.CriaGrama();
                        }
                    }
                    Terra[1, 6] = Terreno.CriaPontaNascente();
                    Terra[2, 5] = Terreno.CriaFloresta();
                    Terra[3, 5] = Terreno.CriaFloresta();
                    Terra[2, 6] = Terreno.CriaNascente();
                    Terra[3, 6] = Terreno.CriaRio();
                    Terra[3, 7] = Terreno.CriaFloresta();
                    // River rows 4 to 10 are written out of order. This does not matter, because
                    // each of these cells is written exactly once after the grass pass.
                    Terra[6, 6] = Terreno.CriaRio();
                    Terra[8, 6] = Terreno.CriaRio();
                    Terra[9, 6] = Terreno.CriaRio();
                    Terra[10, 6] = Terreno.CriaRio();
                    Terra[7, 6] = Terreno.CriaRio();
                    Terra[5, 6] = Terreno.CriaRio();
                    Terra[4, 6] = Terreno.CriaRio();
                    break;
                // Two separate water features on grass. The first is a three-cell river at (0,9),
                // (1,9) and (2,9), with no source tile and forest directly below it at (3,9). The
                // second is a sourced stream whose PontaNascente at (4,4) and Nascente at (5,4)
                // head river cells in column 4 from row 6 to row 10. Forest at (4,6) and (4,7)
                // lies between the two features.
                case 4:
                    for (int i = 0; i < 11; i++)
                    {
                        for (int j = 0; j < 11; j++)
                        {
                            Terra[i, j] = Terreno.CriaGrama();
                        }
                    }
                    Terra[0, 9] = Terreno.CriaRio();
                    Terra[1, 9] = Terreno.CriaRio();
                    Terra[2, 9] = Terreno.CriaRio();
                    Terra[3, 9] = Terreno.CriaFloresta();
                    Terra[4, 6] = Terreno.CriaFloresta();
                    Terra[4, 7] = Terreno.CriaFloresta();
                    Terra[4, 4] = Terreno.CriaPontaNascente();
                    Terra[5, 4] = Terreno.CriaNascente();
                    Terra[6, 4] = Terreno.CriaRio();
                    Terra[7, 4] = Terreno.CriaRio();
                    Terra[9, 4] = Terreno.CriaRio();
                    // (8,4) is written after (9,4). No cell is shared, so the stream in column 4
                    // still runs unbroken from row 6 to row 10.
                    Terra[8, 4] = Terreno.CriaRio();
                    Terra[10, 4] = Terreno.CriaRio();
                    break;
                // Grass first, then a sourced river on the right. The PontaNascente is at (5,9)
                // and the Nascente at (6,9), and river cells fill column 9 from row 7 to row 10.
                // Forest in columns 8 and 10 lines it from row 5 down to row 10, so even the tip
                // is flanked on both sides. A separate three-cell grove at (0,0), (0,1) and (1,1)
                // occupies the top-left corner.
                case 5:
                    for (int i = 0; i < 11; i++)
                    {
                        for (int j = 0; j < 11; j++)
                        {
                            Terra[i, j] = Terreno.CriaGrama();
                        }
                    }
                    Terra[0, 0] = Terreno.CriaFloresta();
                    Terra[0, 1] = Terreno.CriaFloresta();
                    Terra[1, 1] = Terreno.CriaFloresta();
                    Terra[5, 8] = Terreno.CriaFloresta();
                    Terra[5, 9] = Terreno.CriaPontaNascente();
                    Terra[5, 10] = Terreno.CriaFloresta();
                    Terra[6, 8] = Terreno.CriaFloresta();
                    Terra[6, 10] = Terreno.CriaFloresta();
                    Terra[7, 8] = Terreno.CriaFloresta();
                    Terra[7, 10] = Terreno.CriaFloresta();
                    Terra[8, 8] = Terreno.CriaFloresta();
                    Terra[8, 10] = Terreno.CriaFloresta();
                    Terra[9, 8] = Terreno.CriaFloresta();
                    Terra[9, 10] = Terreno.CriaFloresta();
                    Terra[10, 8] = Terreno.CriaFloresta();
                    Terra[10, 10] = Terreno.CriaFloresta();
                    // The source and river tiles are written after the forest. They share no cell
                    // with it, so the assignment order has no effect on the result.
                    Terra[6, 9] = Terreno.CriaNascente();
                    Terra[7, 9] = Terreno.CriaRio();
                    Terra[8, 9] = Terreno.CriaRio();
                    Terra[9, 9] = Terreno.CriaRio();
                    Terra[10, 9] = Terreno.CriaRio();
                    break;
                // Grass first, then a river along the left edge. The PontaNascente is at (3,0) and
                // the Nascente at (4,0), and river cells fill column 0 from row 5 to row 10, with
                // forest in column 1 from row 3 to row 9. Other forest forms two 2 by 2 groves, at
                // rows 0 to 1, columns 2 to 3, and at rows 1 to 2, columns 5 to 6. Single cells
                // sit at (1,8), (6,8) and (10,2), and a short line runs down column 10 at rows 8,
                // 9 and 10.
                case 6:
                    for (int i = 0; i < 11; i++)
                    {
                        for (int j = 0; j < 11; j++)
                        {
                            Terra[i, j] = Terreno.CriaGrama();
                        }
                    }
                    Terra[0, 2] = Terreno.CriaFloresta();
                    Terra[0, 3] = Terreno.CriaFloresta();
                    Terra[1, 2] = Terreno.CriaFloresta();
                    Terra[1, 3] = Terreno.CriaFloresta();
                    Terra[1, 5] = Terreno.CriaFloresta();
                    Terra[1, 6] = Terreno.CriaFloresta();
                    Terra[1, 8] = Terreno.CriaFloresta();
                    Terra[2, 5] = Terreno.CriaFloresta();
                    Terra[2, 6] = Terreno.CriaFloresta();
                    Terra[3, 0] = Terreno.CriaPontaNascente();
                    Terra[3, 1] = Terreno.CriaFloresta();
                    Terra[4, 1] = Terreno.CriaFloresta();
                    Terra[5, 1] = Terreno.CriaFloresta();
                    Terra[6, 1] = Terreno.CriaFloresta();
                    Terra[7, 1] = Terreno.CriaFloresta();
                    Terra[8, 1] = Terreno.CriaFloresta();
                    Terra[9, 1] = Terreno.CriaFloresta();
                    Terra[6, 8] = Terreno.CriaFloresta();
                    Terra[8, 1] = Terreno.CriaFloresta();
                    Terra[8, 10] = Terreno.CriaFloresta();
                    Terra[9, 10] = Terreno.CriaFloresta();
                    Terra[10, 2] = Terreno.CriaFloresta();
                    Terra[10, 10] = Terreno.CriaFloresta();
                    // Source and river tiles come after all forest assignments. None of them
                    // shares a cell with a forest tile, so the final map is the same as it would
                    // be in any other order.
                    Terra[4, 0] = Terreno.CriaNascente();
                    Terra[5, 0] = Terreno.CriaRio();
                    Terra[6, 0] = Terreno.CriaRio();
                    Terra[7, 0] = Terreno.CriaRio();
                    Terra[8, 0] = Terreno.CriaRio();
                    Terra[9, 0] = Terreno.CriaRio();
                    Terra[10, 0] = Terreno.CriaRio();
                    break;
                // Assigns the same terrain kind to the same cell as case 0 for all 121 cells, so a
                // map built here cannot be told apart from a case 0 map.
                default:
                    Terra[0, 0] = Terreno.CriaGrama();
                    Terra[0, 1] = Terreno.CriaFloresta();
                    Terra[0, 2] = Terreno.CriaGrama();
                    Terra[0, 3] = Terreno.CriaGrama();
                    Terra[0, 4] = Terreno.CriaFloresta();
                    Terra[0, 5] = Terreno.CriaRio();
                    Terra[0, 6] = Terreno.CriaFloresta();
                    Terra[0, 7] = Terreno.CriaGrama();
                    Terra[0, 8] = Terreno.CriaGrama();
                    Terra[0, 9] = Terreno.CriaGrama();
                    Terra[0, 10] = Terreno.CriaGrama();
                    Terra[1, 0] = Terreno.CriaGrama();
                    Terra[1, 1] = Terreno.CriaGrama();
                    Terra[1, 2] = Terreno.CriaGrama();
                    Terra[1, 3] = Terreno.CriaGrama();
                    Terra[1, 4] = Terreno.CriaFloresta();
                    Terra[1, 5] = Terreno.CriaRio();
                    Terra[1, 6] = Terreno.CriaFloresta();
                    Terra[1, 7] = Terreno.CriaGrama();
                    Terra[1, 8] = Terreno.CriaGrama();
                    Terra[1, 9] = Terreno.CriaGrama();
                    Terra[1, 10] = Terreno.CriaGrama();
                    Terra[2, 0] = Terreno.CriaGrama();
                    Terra[2, 1] = Terreno.CriaGrama();
                    Terra[2, 2] = Terreno.CriaGrama();
                    Terra[2, 3] = Terreno.CriaGrama();
                    Terra[2, 4] = Terreno.CriaFloresta();
                    Terra[2, 5] = Terreno.CriaRio();
                    Terra[2, 6] = Terreno.CriaFloresta();
                    Terra[2, 7] = Terreno.CriaGrama();
                    Terra[2, 8] = Terreno.CriaGrama();
                    Terra[2, 9] = Terreno.CriaGrama();
                    Terra[2, 10] = Terreno.CriaGrama();
                    Terra[3, 0] = Terreno.CriaGrama();
                    Terra[3, 1] = Terreno.CriaGrama();
                    Terra[3, 2] = Terreno.CriaGrama();
                    Terra[3, 3] = Terreno.CriaGrama();
                    Terra[3, 4] = Terreno.CriaFloresta();
                    Terra[3, 5] = Terreno.CriaRio();
                    Terra[3, 6] = Terreno.CriaFloresta();
                    Terra[3, 7] = Terreno.CriaGrama();
                    Terra[3, 8] = Terreno.CriaGrama();
                    Terra[3, 9] = Terreno.CriaGrama();
                    Terra[3, 10] = Terreno.CriaGrama();
                    Terra[4, 0] = Terreno.CriaGrama();
                    Terra[4, 1] = Terreno.CriaGrama();
                    Terra[4, 2] = Terreno.CriaGrama();
                    Terra[4, 3] = Terreno.CriaGrama();
                    Terra[4, 4] = Terreno.CriaFloresta();
                    Terra[4, 5] = Terreno.CriaRio();
                    Terra[4, 6] = Terreno.CriaFloresta();
                    Terra[4, 7] = Terreno.CriaGrama();
                    Terra[4, 8] = Terreno.CriaGrama();
                    Terra[4, 9] = Terreno.CriaFloresta();
                    Terra[4, 10] = Terreno.CriaGrama();
                    Terra[5, 0] = Terreno.CriaGrama();
                    Terra[5, 1] = Terreno.CriaGrama();
                    Terra[5, 2] = Terreno.CriaGrama();
                    Terra[5, 3] = Terreno.CriaGrama();
                    Terra[5, 4] = Terreno.CriaFloresta();
                    Terra[5, 5] = Terreno.CriaRio();
                    Terra[5, 6] = Terreno.CriaFloresta();
                    Terra[5, 7] = Terreno.CriaGrama();
                    Terra[5, 8] = Terreno.CriaFloresta();
                    Terra[5, 9] = Terreno.CriaFloresta();
                    Terra[5, 10] = Terreno.CriaGrama();
                    Terra[6, 0] = Terreno.CriaGrama();
                    Terra[6, 1] = Terreno.CriaGrama();
                    Terra[6, 2] = Terreno.CriaGrama();
                    Terra[6, 3] = Terreno.CriaGrama();
                    Terra[6, 4] = Terreno.CriaFloresta();
                    Terra[6, 5] = Terreno.CriaRio();
                    Terra[6, 6] = Terreno.CriaFloresta();
                    Terra[6, 7] = Terreno.CriaGrama();
                    Terra[6, 8] = Terreno.CriaGrama();
                    Terra[6, 9] = Terreno.CriaGrama();
                    Terra[6, 10] = Terreno.CriaGrama();
                    Terra[7, 0] = Terreno.CriaGrama();
                    Terra[7, 1] = Terreno.CriaGrama();
                    Terra[7, 2] = Terreno.CriaGrama();
                    Terra[7, 3] = Terreno.CriaGrama();
                    Terra[7, 4] = Terreno.CriaFloresta();
                    Terra[7, 5] = Terreno.CriaRio();
                    Terra[7, 6] = Terreno.CriaFloresta();
                    Terra[7, 7] = Terreno.CriaGrama();
                    Terra[7, 8] = Terreno.CriaGrama();
                    Terra[7, 9] = Terreno.CriaGrama();
                    Terra[7, 10] = Terreno.CriaGrama();
                    Terra[8, 0] = Terreno.CriaGrama();
                    Terra[8, 1] = Terreno.CriaGrama();
                    Terra[8, 2] = Terreno.CriaGrama();
                    Terra[8, 3] = Terreno.CriaGrama();
                    Terra[8, 4] = Terreno.CriaFloresta();
                    Terra[8, 5] = Terreno.CriaRio();
                    Terra[8, 6] = Terreno.CriaFloresta();
                    Terra[8, 7] = Terreno.CriaGrama();
                    Terra[8, 8] = Terreno.CriaGrama();
                    Terra[8, 9] = Terreno.CriaGrama();
                    Terra[8, 10] = Terreno.CriaGrama();
                    Terra[9, 0] = Terreno.CriaGrama();
                    Terra[9, 1] = Terreno.CriaFloresta();
                    Terra[9, 2] = Terreno.CriaFloresta();
                    Terra[9, 3] = Terreno.CriaGrama();
                    Terra[9, 4] = Terreno.CriaFloresta();
                    Terra[9, 5] = Terreno.CriaRio();
                    Terra[9, 6] = Terreno.CriaFloresta();
                    Terra[9, 7] = Terreno.CriaGrama();
                    Terra[9, 8] = Terreno.CriaGrama();
                    Terra[9, 9] = Terreno.CriaGrama();
                    Terra[9, 10] = Terreno.CriaGrama();
                    Terra[10, 0] = Terreno.CriaGrama();
                    Terra[10, 1] = Terreno.CriaGrama();
                    Terra[10, 2] = Terreno.CriaFloresta();
                    Terra[10, 3] = Terreno.CriaGrama();
                    Terra[10, 4] = Terreno.CriaFloresta();
                    Terra[10, 5] = Terreno.CriaRio();
                    Terra[10, 6] = Terreno.CriaFloresta();
                    Terra[10, 7] = Terreno.CriaGrama();
                    Terra[10, 8] = Terreno.CriaGrama();
                    Terra[10, 9] = Terreno.CriaGrama();
                    Terra[10, 10] = Terreno.CriaGrama();
                    break;
            }
        }

        /// <summary>
        /// Maps a tag string to a freshly created object. The A_, P_, E_, S_ and O_ prefixes
        /// produce buildings, and T_ produces a Terreno from the matching factory method. The
        /// return type is object because the result may be either a building or a Terreno. Matching
        /// is exact and case-sensitive. Any other string, including null, matches no case and
        /// reaches the final return null, so callers must check the result. For example, "P_police"
        /// yields a new Policia, while "p_police" or "P_police " yields null.
        /// </summary>
        private static object textToObj(string p)
        {
            switch(p)
            {
                // ---- Residencia ----
                case "A_res":
                    // Each call builds a new instance, so two lookups of the same tag never return
                    // the same object.
                    return new Residencia();

                // ---- Comercio ----
                case "A_com":
                    return new Comercio();

                // ---- Industria ----
                case "A_ind":
                    return new Industria();

                // ---- ConstrPublica ----
                case "P_escola":
                    return new Escola();
                case "P_hospital":
                    return new Hospital();
                case "P_police":
                    return new Policia();
                case "P_praca":
                    return new Praca();
                case "P_aterro":
                    return new Aterro();

                // ---- PxConstrEnergia ----
                case "E_eolica":
                    return new Eolica();
                // Tag text and class names differ in several places; E_hidreletrica gives Hidro
                // and E_termeletrica gives Termica. Look up the case rather than deriving a class
                // name from the tag.
                case "E_hidreletrica":
                    return new Hidro();
                case "E_nuclear":
                    return new Nuclear();
                case "E_solar":
                    return new Solar();
                case "E_termeletrica":
                    return new Termica();

                // ---- ConstrSocial ----
                case "S_bank":
                    return new BancoFederal();
                case "S_firedep":
                    return new Bombeiros();
                case "S_metro":
                    return new Metro();
                case "S_tratamentoesgoto":
                    return new TratamentoEsgoto();
                case "S_biofuel":
                    return new BioDiesel();
                case "S_filterfactory":
                    return new FabricaFiltro();
                case "S_ong":
                    return new ONG();
                case "S_recycle_normal":
                    return new Cooperativa();
                case "S_reflorestamento":
                    return new Reflorestar();
                case "S_treeoflife":
                    return new ArvoreVida();
                case "S_greenroof":
                    return new GreenRoaf();

                // ---- ConstrIndesejavel ----
                case "O_lixo":
                    return new Lixo();
                // O_entulho produces an Escrombos, so this tag and its class also do not share a
                // stem.
                case "O_entulho":
                    return new Escrombos();
                case "O_favela":
                    return new Favela();

                // ---- Terrenos ----
                case "T_grama":
                    return Terreno.CriaGrama();
                case "T_river":
                    return Terreno.CriaRio();
                case "T_forest":
                    return Terreno.CriaFloresta();
                case "T_nascente":
                    return Terreno.CriaNascente();
            }
            // Reached for any tag not listed above. Nothing is thrown; the caller receives null
            // instead.
            return null;
        }
    }
}
