/*
 * Defines the level-7 scenario: an 11x11 grass map with two springs feeding rivers eastward,
 * forest around them, and a preset town. Configurar builds the terrain and initial buildings after
 * the base setup. GeraMissao hands out the level's two missions in order, and GeraPeca swaps in a
 * special piece once, on round 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameCore {
    class Level7 : Cenario {

        /// <summary>
        /// Acts only when no mission is running: it starts Lv7_Q1 if that was never finished,
        /// otherwise Lv7_Q2, and returns true when a mission was started. It returns false while a
        /// mission is active or once both are finished.
        /// </summary>
        internal override bool GeraMissao() {
            if (Mundo.MissaoAtual == null) {
                // Se ainda não realizou a missão 1, então muda p/ a 1.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv7_Q1)) {
                    Mundo.MissaoAtual = new Lv7_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

               // Se ainda não tiver feito a Lv7_Q2, então muda pra ela.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv7_Q2)) {
                    Mundo.MissaoAtual = new Lv7_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }

            return false;
        }

        internal override void Iniciar() {
            nroMissao = 7;
            base.Iniciar(); //Fica no fim
        }

        protected override void Configurar() {
            // Runs first so the values and terrain written below replace whatever the base setup
            // assigned.
            base.Configurar();

            #region Cenário
            NumRounds = 200;
            QuantAguaPotavel = 50;
            AbsCO2 = 0.4;

            // Fills every cell of the 11x11 grid with grass first, so only rivers and forests need
            // explicit placement.
            for (int x = 0; x < 11; x++) {
                for (int y = 0; y < 11; y++) {
                    Terra[x, y] = Terreno.CriaGrama();
                }
            }

            //Lagos de água potavel
            Terra[4, 7] = Terreno.CriaPontaNascente();
            Terra[5, 7] = Terreno.CriaNascente();
            Terra[6, 7] = Terreno.CriaRio();
            Terra[7, 7] = Terreno.CriaRio();
            Terra[8, 7] = Terreno.CriaRio();
            Terra[9, 7] = Terreno.CriaRio();
            Terra[10, 7] = Terreno.CriaRio();

            // Northern water course on row 1: spring tip at x 7, spring at x 8, river at x 9 and
            // 10.
            Terra[7, 1] = Terreno.CriaPontaNascente();
            Terra[8, 1] = Terreno.CriaNascente();
            Terra[9, 1] = Terreno.CriaRio();
            Terra[10, 1] = Terreno.CriaRio();

            //Florestas
            Terra[5, 6] = Terreno.CriaFloresta();
            Terra[5, 8] = Terreno.CriaFloresta();
            Terra[6, 6] = Terreno.CriaFloresta();
            Terra[6, 8] = Terreno.CriaFloresta();
            Terra[7, 6] = Terreno.CriaFloresta();
            Terra[7, 8] = Terreno.CriaFloresta();
            Terra[8, 0] = Terreno.CriaFloresta();
            Terra[8, 2] = Terreno.CriaFloresta();
            Terra[8, 6] = Terreno.CriaFloresta();
            Terra[8, 8] = Terreno.CriaFloresta();
            Terra[9, 0] = Terreno.CriaFloresta();
            Terra[9, 2] = Terreno.CriaFloresta();
            Terra[9, 3] = Terreno.CriaFloresta();
            Terra[9, 4] = Terreno.CriaFloresta();
            Terra[9, 5] = Terreno.CriaFloresta();
            Terra[9, 6] = Terreno.CriaFloresta();
            Terra[9, 8] = Terreno.CriaFloresta();
            Terra[10, 0] = Terreno.CriaFloresta();
            Terra[10, 2] = Terreno.CriaFloresta();
            Terra[10, 3] = Terreno.CriaFloresta();
            Terra[10, 4] = Terreno.CriaFloresta();
            Terra[10, 5] = Terreno.CriaFloresta();
            Terra[10, 6] = Terreno.CriaFloresta();
            Terra[10, 8] = Terreno.CriaFloresta();

            // Empties every construction slot so only the buildings placed below are present.
            for (int x = 10; x >= 0; x--) {
                for (int y = 10; y >= 0; y--) {
                    Constr[x, y] = null;
                }
            }

            #endregion

            #region Construção Inicial
            // Initial town: industries on the west edge at rows 6 and 7, and a dense block of
            // homes, shops and services across x 1 to 5 on rows 2 to 4.
            setConstr(0, 6, new Industria(), 1);
            setConstr(0, 7, new Industria(), 1);
            setConstr(1, 2, new Residencia(), 3);
            setConstr(1, 4, new Comercio(), 5);
            setConstr(2, 2, new Comercio(), 4);
            setConstr(2, 3, new Praca(), 2);
            setConstr(2, 4, new Residencia(), 3);

            setConstr(2, 9, new Termica(), 1);

            setConstr(3, 2, new Residencia(), 3);
            setConstr(3, 3, new Escola(), 1);
            setConstr(3, 4, new Policia(), 3);

            setConstr(4, 2, new Hospital(), 1);
            setConstr(4, 3, new Residencia(), 1);
            setConstr(4, 4, new Comercio(), 2);

            setConstr(5, 2, new Comercio(), 4);
            setConstr(5, 3, new Residencia(), 4);
            setConstr(5, 4, new Praca(), 2);

            // The hydro plant sits on the river tile at (6,7).
            setConstr(6, 7, new Hidro(), 1);
            #endregion
        }

        internal override bool GeraPeca(ref Peca p, ref List<Type> l) {
            // On round 2 the generated piece is replaced through Prefeitura.mudarPecaAtual and the
            // base generator is skipped; every other round uses the base logic.
            if (Mundo.rodada == 2) {
                Prefeitura.mudarPecaAtual(ref p, ref l);
                return true;
            }
            return base.GeraPeca(ref p, ref l);
        }
    }
}
