/*
 * Sets up the fourth scenario: an 11×11 map with a forest patch, two spring-fed watercourses and a
 * pre-built town, plus a fixed round count, potable water and CO2 absorption. Missions run in a
 * fixed order, Lv4_Q1 then Lv4_Q2, each created only when no mission is active. During Lv4_Q1,
 * piece generation is taken over at set remaining-round counts; every other case falls back to the
 * base scenario.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameCore
{
    /// <summary>
    /// Missão 4.
    /// </summary>
    internal class Level4 : Cenario
    {
        /// <summary>
        /// Returns true only when it starts a mission. It gives false while a mission is running or
        /// once both missions are in the finished list.
        /// </summary>
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv4_Q1))
                {
                    Mundo.MissaoAtual = new Lv4_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv4_Q2))
                {
                    Mundo.MissaoAtual = new Lv4_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }
            return false;
        }

        internal override bool GeraPeca(ref Peca p, ref List<Type> l)
        {
            // Six substitutions, at 30, 25, 20, 15, 10 and 5 rounds remaining, each replacing the
            // current piece through Prefeitura.mudarPecaAtual. For example, with 25 left the piece
            // is replaced; with 24 left base generation runs.
            if ((Mundo.MissaoAtual != null) && (Mundo.MissaoAtual.EnumMissao == eTodasMissoes.Lv4_Q1))
            {
                switch (Mundo.MissaoAtual.RodadasFaltando)
                {
                    case 30:
                        Prefeitura.mudarPecaAtual(ref p, ref l);
                        return true;
                    case 25:
                        Prefeitura.mudarPecaAtual(ref p, ref l);
                        return true;
                    case 20:  
                        Prefeitura.mudarPecaAtual(ref p, ref l);
                        return true;
                    case 15:
                        Prefeitura.mudarPecaAtual(ref p, ref l);
                        return true;
                    case 10:
                        Prefeitura.mudarPecaAtual(ref p, ref l);
                        return true;
                    case 5:
                        Prefeitura.mudarPecaAtual(ref p, ref l);
                        return true;
                }
            }
            return base.GeraPeca(ref p, ref l);
        }

        internal override void Iniciar()
        {
            // These values are assigned before base.Iniciar runs, so they are already in place
            // when it executes.
            nroMissao = 4;
            Mundo.nivelCO2 = 3;
            IgnorarEnergia = true;
            base.Iniciar();
        }

        protected override void Configurar()
        {
            // The base setup runs first, so the assignments after it replace any values it set for
            // rounds, water and CO2 absorption.
            base.Configurar();
            NumRounds = 200;
            QuantAguaPotavel = 3000;
            AbsCO2 = 20;

            // Every cell is reset to grass first, so only the tiles set below differ from grass.
            for (int i = 0; i < 11; i++)
                for (int j = 0; j < 11; j++)
                    Terra[i, j] = Terreno.CriaGrama();

            // A 2×2 forest block covering cells (1..2, 4..5).
            Terra[1, 4] = Terreno.CriaFloresta();
            Terra[1, 5] = Terreno.CriaFloresta();
            Terra[2, 4] = Terreno.CriaFloresta();
            Terra[2, 5] = Terreno.CriaFloresta();

            // First watercourse along column 4: spring tip at 4, spring at 5, river from 6 to 10.
            // The out-of-order assignment of 7 and 8 changes nothing.
            Terra[4, 4] = Terreno.CriaPontaNascente();
            Terra[5, 4] = Terreno.CriaNascente();
            Terra[6, 4] = Terreno.CriaRio();
            Terra[8, 4] = Terreno.CriaRio();
            Terra[7, 4] = Terreno.CriaRio();
            Terra[9, 4] = Terreno.CriaRio();
            Terra[10, 4] = Terreno.CriaRio();

            // Second, shorter watercourse along column 8: tip at 8, spring at 9, river at 10.
            Terra[8, 8] = Terreno.CriaPontaNascente();
            Terra[9, 8] = Terreno.CriaNascente();
            Terra[10, 8] = Terreno.CriaRio();

            // Clears every building slot before the starting town is placed; the reverse loop
            // order has no effect on the result.
            for (int i = 10; i >= 0; i--)
                for (int j = 10; j >= 0; j--)
                    Constr[i, j] = null;

            // Starting town. The Hidro at (7, 4) sits on a river tile laid out above.
            setConstr(0, 4, new Industria(), 2);
            setConstr(0, 5, new Industria(), 4);
            setConstr(0, 6, new Industria(), 1);
            setConstr(1, 3, new Aterro(), 1);
            setConstr(1, 6, new Industria(), 1);
            setConstr(2, 3, new Aterro(), 1);
            setConstr(3, 1, new Hospital(), 2);
            setConstr(3, 4, new Termica(), 2);
            setConstr(3, 6, new Comercio(), 2);
            setConstr(3, 7, new Residencia(), 1);
            setConstr(4, 0, new Residencia(), 5);
            setConstr(4, 1, new Comercio(), 2);
            setConstr(4, 2, new Praca(), 3);
            setConstr(4, 3, new Residencia(), 1);
            setConstr(4, 6, new Residencia(), 1);
            setConstr(4, 7, new Residencia(), 1);
            setConstr(5, 0, new Comercio(), 4);
            setConstr(5, 1, new Residencia(), 3);
            setConstr(5, 2, new Praca(), 2);
            setConstr(5, 3, new Residencia(), 2);
            setConstr(6, 0, new Residencia(), 4);
            setConstr(6, 1, new Policia(), 3);
            setConstr(6, 2, new Praca(), 3);
            setConstr(6, 3, new Residencia(), 1);
            setConstr(6, 6, new Escola(), 1);
            setConstr(6, 7, new Policia(), 3);
            setConstr(7, 0, new Residencia(), 5);
            setConstr(7, 1, new Comercio(), 1);
            setConstr(7, 2, new Residencia(), 1);
            setConstr(7, 3, new Escola(), 2);
            setConstr(7, 4, new Hidro(), 2);
            setConstr(7, 6, new Residencia(), 1);
            setConstr(8, 1, new Residencia(), 2);
            setConstr(8, 6, new Residencia(), 3);
            setConstr(9, 6, new Residencia(), 1);
        }
    }
}
