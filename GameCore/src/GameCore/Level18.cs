/*
 * Scenario 18. It offers two missions in a fixed order and builds its board: 200 rounds, 5 potable
 * water, 0.1 CO2 absorption, two waterways running from springs to the right edge, forest patches
 * and seven pre-placed buildings. GeraMissao only hands out a mission when none is active, and it
 * returns false once both missions are finished.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace GameCore
{
    class Level18 : Cenario
    {
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                // Lv18_Q2 is offered only after Lv18_Q1 is in the finished list.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv18_Q1))
                {
                    Mundo.MissaoAtual = new Lv18_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv18_Q2))
                {
                    Mundo.MissaoAtual = new Lv18_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }
            return false;
        }

        internal override void Iniciar()
        {
            // The mission number is set before base.Iniciar runs.
            this.nroMissao = 18;
            base.Iniciar();
        }

        protected override void Configurar()
        {
            base.Configurar();

            this.NumRounds = 200;
            this.QuantAguaPotavel = 5;
            this.AbsCO2 = 0.1;

            #region Terrenos
            for (int x = 0; x < 11; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    this.Terra[x, y] = Terreno.CriaGrama();
                }
            }
            for (int x = 0; x < 11; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    this.Terra[x, y] = Terreno.CriaGrama();
                }
            }

            // Terra is indexed [x, y]. Along y = 8 this places a spring at x 0–1 and river from x
            // 2 to 10, crossing the whole board.
            this.Terra[0, 8] = Terreno.CriaPontaNascente();
            this.Terra[1, 8] = Terreno.CriaNascente();

            this.Terra[2, 8] = Terreno.CriaRio();
            this.Terra[3, 8] = Terreno.CriaRio();
            this.Terra[4, 8] = Terreno.CriaRio();
            this.Terra[5, 8] = Terreno.CriaRio();
            this.Terra[6, 8] = Terreno.CriaRio();
            this.Terra[7, 8] = Terreno.CriaRio();
            this.Terra[8, 8] = Terreno.CriaRio();
            this.Terra[9, 8] = Terreno.CriaRio();
            this.Terra[10, 8] = Terreno.CriaRio();

            // A second, shorter waterway runs along y = 2 from x 8 to the edge.
            this.Terra[8, 2] = Terreno.CriaPontaNascente();
            this.Terra[9, 2] = Terreno.CriaNascente();
            this.Terra[10, 2] = Terreno.CriaRio();

            // Forest clusters sit beside the long river near x 0–4 and around the second spring at
            // x 7–10.
            this.Terra[0, 5] = Terreno.CriaFloresta();
            this.Terra[0, 6] = Terreno.CriaFloresta();
            this.Terra[0, 7] = Terreno.CriaFloresta();
            this.Terra[0, 9] = Terreno.CriaFloresta();
            this.Terra[0, 10] = Terreno.CriaFloresta();

            this.Terra[1, 6] = Terreno.CriaFloresta();
            this.Terra[1, 7] = Terreno.CriaFloresta();
            this.Terra[1, 9] = Terreno.CriaFloresta();
            this.Terra[1, 10] = Terreno.CriaFloresta();

            this.Terra[2, 7] = Terreno.CriaFloresta();
            this.Terra[2, 9] = Terreno.CriaFloresta();

            this.Terra[3, 7] = Terreno.CriaFloresta();
            this.Terra[3, 9] = Terreno.CriaFloresta();

            this.Terra[4, 7] = Terreno.CriaFloresta();

            this.Terra[7, 2] = Terreno.CriaFloresta();

            this.Terra[8, 1] = Terreno.CriaFloresta();
            this.Terra[8, 3] = Terreno.CriaFloresta();

            this.Terra[9, 1] = Terreno.CriaFloresta();
            this.Terra[9, 3] = Terreno.CriaFloresta();

            this.Terra[10, 0] = Terreno.CriaFloresta();
            this.Terra[10, 1] = Terreno.CriaFloresta();
            this.Terra[10, 3] = Terreno.CriaFloresta();
            this.Terra[10, 4] = Terreno.CriaFloresta();
            this.Terra[10, 5] = Terreno.CriaFloresta();

            #endregion
            #region Construções
            // Every construction cell is cleared before the seven buildings are placed, so nothing
            // from an earlier board remains.
            for (int x = 10; x >= 0; x--)
            {
                for (int y = 10; y >= 0; y--)
                {
                    this.Constr[x, y] = null;
                }
            }

            // The fourth argument differs per building, 1 to 3. The police station placed at (4,4)
            // is the only one on this board.
            this.setConstr(1,4, new Industria(), 1);
            this.setConstr(3,2, new Residencia(), 1);
            this.setConstr(3,6, new Residencia(), 1);
            this.setConstr(4,2, new Comercio(), 3);
            this.setConstr(4,4, new Policia(), 2);
            this.setConstr(6,5, new Comercio(), 1);
            this.setConstr(7,5, new Residencia(), 1);
            #endregion
        }
    }
}
