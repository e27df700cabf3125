using System;
using System.Collections.Generic;
using System.Linq;

namespace GameCore {
    class Level6 : Cenario {

        /// <summary>
        /// Missions are offered in order, Q1 and then Q2, and only when no mission is active. The
        /// result is false once both are finished.
        /// </summary>
        internal override bool GeraMissao() {
            if (Mundo.MissaoAtual == null) {
                // Se ainda não realizou a missão 1, então muda p/ a 1.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv6_Q1)) {
                    Mundo.MissaoAtual = new Lv6_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

                // Se ainda não tiver feito a Lv6_Q2, então muda pra ela.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv6_Q2)) {
                    Mundo.MissaoAtual = new Lv6_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }

            return false;
        }

        internal override void Iniciar() {
            // The mission number has to be set before the base start runs.
            nroMissao = 6;
            base.Iniciar();
        }

        protected override void Configurar() {
            base.Configurar();

            #region Cenário
            NumRounds = 200;
            QuantAguaPotavel = 30;

            // Absorção de CO2 pela vegetação
            AbsCO2 = 0.4;

            // The whole 11x11 map is set to grass first, and the river and forest cells below then
            // overwrite it.
            for (int x = 0; x < 11; x++) {
                for (int y = 0; y < 11; y++) {
                    Terra[x, y] = Terreno.CriaGrama();
                }
            }

            // rio
            for (int x = 0; x < 11; x++) {
                Terra[x, 2] = Terreno.CriaRio();
            }

            //Florestas
            Terra[8, 0] = Terreno.CriaFloresta();
            Terra[9, 0] = Terreno.CriaFloresta();
            Terra[10, 0] = Terreno.CriaFloresta();
            Terra[9, 1] = Terreno.CriaFloresta();
            Terra[10, 1] = Terreno.CriaFloresta();
            Terra[8, 9] = Terreno.CriaFloresta();
            Terra[9, 9] = Terreno.CriaFloresta();
            Terra[10, 9] = Terreno.CriaFloresta();
            Terra[9, 10] = Terreno.CriaFloresta();
            Terra[10, 10] = Terreno.CriaFloresta();

            // Folha em branco
            for (int x = 10; x >= 0; x--) {
                for (int y = 10; y >= 0; y--) {
                    Constr[x, y] = null;
                }
            }
            #endregion

            #region Construção Inicial
            // Two factories (they become Banes) and two shops: Lv6_Q1 asks for at least 2 and 3.
            // The level 2 police station covers the whole town, x 0..6 and y 2..8, so it starts
            // with no crimes.
            setConstr(2, 4, new Industria(), 1);
            setConstr(2, 5, new Industria(), 1);
            setConstr(3, 5, new Policia(), 2);
            setConstr(3, 6, new Praca(), 1);
            setConstr(4, 4, new Comercio(), 1);
            setConstr(4, 6, new Comercio(), 2);
            setConstr(5, 4, new Residencia(), 2);
            setConstr(5, 5, new Residencia(), 1);
            setConstr(5, 6, new Residencia(), 1);
            setConstr(6, 5, new Escola(), 1);
            setConstr(6, 6, new Hospital(), 1);

            setConstr(2, 7, new Termica(), 1);
            setConstr(0, 8, new Aterro(), 1);
            #endregion
        }
    }
}
