/*
 * Scenario 8 has 200 rounds, 50 units of drinking water and CO2 absorption of 0.05. Its map has a
 * river along second index 6 starting at (2,6), scattered forest and a small town already in
 * place. Its missions come in order, Lv8_Q1 then Lv8_Q2. On round 2 it hands the piece choice to
 * Prefeitura.mudarPecaAtual instead of the default generator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GameCore
{
    [Serializable]
    internal class Level8 : Cenario
    {

        /// <summary>
        /// Q2 is offered only after Q1 is finished and when no mission is running; returns false
        /// when both are done or a mission is active.
        /// </summary>
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv8_Q1))
                {
                    Mundo.MissaoAtual = new Lv8_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv8_Q2))
                {
                    Mundo.MissaoAtual = new Lv8_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

            }
            return false;
        }

        internal override void Iniciar()
        {
            // Set before base.Iniciar, so it is already 8 when the base method runs.
            nroMissao = 8;

            base.Iniciar();
        }

        protected override void Configurar()
        {
            base.Configurar();

            NumRounds = 200;

            QuantAguaPotavel = 50;

            AbsCO2 = 0.05;

            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    Terra[i, j] = Terreno.CriaGrama();
                }
            }



            // The river row: the tip at (2,6), the spring at (3,6), then river from 4 to 10.
            Terra[2, 6] = Terreno.CriaPontaNascente();
            Terra[3, 6] = Terreno.CriaNascente();
            Terra[4, 6] = Terreno.CriaRio();
            Terra[5, 6] = Terreno.CriaRio();
            Terra[6, 6] = Terreno.CriaRio();
            Terra[7, 6] = Terreno.CriaRio();
            Terra[8, 6] = Terreno.CriaRio();
            Terra[9, 6] = Terreno.CriaRio();
            Terra[10, 6] = Terreno.CriaRio();

            Terra[0, 2] = Terreno.CriaFloresta();
            Terra[0, 3] = Terreno.CriaFloresta();
            Terra[0, 5] = Terreno.CriaFloresta();
            Terra[1, 2] = Terreno.CriaFloresta();
            Terra[4, 0] = Terreno.CriaFloresta();
            Terra[5, 0] = Terreno.CriaFloresta();
            Terra[5, 1] = Terreno.CriaFloresta();
            Terra[6, 5] = Terreno.CriaFloresta();
            Terra[7, 5] = Terreno.CriaFloresta();
            Terra[7, 10] = Terreno.CriaFloresta();
            Terra[8, 5] = Terreno.CriaFloresta();
            Terra[9, 0] = Terreno.CriaFloresta();
            Terra[9, 1] = Terreno.CriaFloresta();
            Terra[9, 5] = Terreno.CriaFloresta();
            Terra[9, 7] = Terreno.CriaFloresta();
            Terra[10, 0] = Terreno.CriaFloresta();
            Terra[10, 1] = Terreno.CriaFloresta();
            Terra[10, 5] = Terreno.CriaFloresta();
            Terra[10, 7] = Terreno.CriaFloresta();


            #region Constroi

            // All slots are cleared before the town is placed, so only the buildings below are
            // present.
            for (int i = 10; i >= 0; i--)
            {
                for (int j = 10; j >= 0; j--)
                {
                    Constr[i, j] = null;
                }
            }

            // Buildings go in with a fourth argument of 1, except the industries at (4,8) and
            // (5,8) and the police at (6,8), which use 2, and the police at (5,3), which uses 3.
            setConstr(1, 7, new Residencia(), 1);
            setConstr(1, 8, new Comercio(), 1);

            setConstr(2, 8, new Residencia(), 1);

            setConstr(3, 1, new Residencia(), 1);
            setConstr(3, 2, new Comercio(), 1);
            setConstr(3, 3, new Residencia(), 1);

            setConstr(4, 3, new Hospital(), 1);
            setConstr(4, 4, new Residencia(), 1);
            setConstr(4, 7, new Praca(), 1);
            setConstr(4, 8, new Industria(), 2);
            setConstr(4, 9, new Industria(), 1);

            setConstr(5, 3, new Policia(), 3);
            setConstr(5, 4, new Comercio(), 1);
            setConstr(5, 7, new Praca(), 1);
            setConstr(5, 8, new Industria(), 2);

            setConstr(6, 2, new Residencia(), 1);
            setConstr(6, 3, new Escola(), 1);
            setConstr(6, 4, new Residencia(), 1);
            // The Hidro sits on the river tile (6,6) set above.
            setConstr(6, 6, new Hidro(), 1);
            setConstr(6, 8, new Policia(), 2);

            setConstr(7, 2, new Comercio(), 1);
            setConstr(7, 3, new Residencia(), 1);
            setConstr(7, 8, new Residencia(), 1);

            setConstr(8, 7, new Residencia(), 1);
            setConstr(8, 8, new Comercio(), 1);

            setConstr(9, 3, new Termica(), 1);

            #endregion
        }


        /// <summary>
        /// On round 2 the piece and the type list are replaced through Prefeitura.mudarPecaAtual
        /// and true is returned; every other round defers to Cenario's generator.
        /// </summary>
        internal override bool GeraPeca(ref Peca p, ref List<Type> l)
        {
            if (Mundo.rodada == 2)
            {
                 Prefeitura.mudarPecaAtual(ref p, ref l);
                return true;
            }
            else
            {
                return base.GeraPeca(ref p, ref l);
            }

        }

    }
}
