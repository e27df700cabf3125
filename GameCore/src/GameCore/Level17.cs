/*
 * Defines level 17. It starts the level's two missions in order and lays out a fixed map of grass,
 * two sourced rivers, forest borders and nine preset buildings. GeraMissao starts at most one
 * mission per call, and only while none is running. Iniciar records the level number before the
 * base start-up runs. Configurar sets the level's parameters after the base configuration.
 */
using System;
using System.Linq;

namespace GameCore
{
    class Level17 : Cenario
    {
        /// <summary>
        /// Returns true only when it has just created and started a mission. Q1 comes first, and Q2
        /// starts once Q1 is in missoesFinalizadas. It returns false when a mission is already
        /// running or when both missions are finished.
        /// </summary>
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual != null) return false;
            if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv17_Q1))
            {
                Mundo.MissaoAtual = new GameCore.Lv17_Q1();
                Mundo.MissaoAtual.iniciar();
                return true;
            }
            if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv17_Q2))
            {
                Mundo.MissaoAtual = new GameCore.Lv17_Q2();
                Mundo.MissaoAtual.iniciar();
                return true;
            }
            return false;
        }

        internal override void Iniciar()
        {
            // Set before base.Iniciar, so anything the base start-up reads from nroMissao sees 17.
            nroMissao = 17;
            base.Iniciar();
        }

        protected override void Configurar()
        {
            // Parametros Globais
            base.Configurar();
            // These values (200 rounds, 5 drinking water, 0.1 CO2 absorption) are assigned after
            // base.Configurar, so they replace any value that call set.
            NumRounds = 200;
            QuantAguaPotavel = 5;
            AbsCO2 = 0.1;

            #region Terreno

            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    Terra[i, j] = Terreno.CriaGrama();
                }
            }
            // The main river runs down column 4: its tip is at row 3, its source at row 4, and
            // river cells fill rows 5 to 10. Forest in columns 3 and 5 lines it from row 3 to row
            // 10. A second source pair at (9,9) and (10,9) is flanked by forest in columns 8 and
            // 10.
            Terra[3, 4] = Terreno.CriaPontaNascente();
            Terra[4, 4] = Terreno.CriaNascente();
            Terra[5, 4] = Terreno.CriaRio();
            Terra[6, 4] = Terreno.CriaRio();
            Terra[7, 4] = Terreno.CriaRio();
            Terra[8, 4] = Terreno.CriaRio();
            Terra[9, 4] = Terreno.CriaRio();
            Terra[10, 4] = Terreno.CriaRio();
            Terra[9, 9] = Terreno.CriaPontaNascente();
            Terra[10, 9] = Terreno.CriaNascente();

            Terra[3, 3] = Terreno.CriaFloresta();
            Terra[3, 5] = Terreno.CriaFloresta();
            Terra[4, 3] = Terreno.CriaFloresta();
            Terra[4, 5] = Terreno.CriaFloresta();
            Terra[5, 3] = Terreno.CriaFloresta();
            Terra[5, 5] = Terreno.CriaFloresta();
            Terra[6, 3] = Terreno.CriaFloresta();
            Terra[6, 5] = Terreno.CriaFloresta();
            Terra[7, 3] = Terreno.CriaFloresta();
            Terra[7, 5] = Terreno.CriaFloresta();
            Terra[8, 3] = Terreno.CriaFloresta();
            Terra[8, 5] = Terreno.CriaFloresta();
            Terra[9, 3] = Terreno.CriaFloresta();
            Terra[9, 5] = Terreno.CriaFloresta();
            Terra[9, 8] = Terreno.CriaFloresta();
            Terra[9, 10] = Terreno.CriaFloresta();
            Terra[10, 3] = Terreno.CriaFloresta();
            Terra[10, 5] = Terreno.CriaFloresta();
            Terra[10, 8] = Terreno.CriaFloresta();
            Terra[10, 10] = Terreno.CriaFloresta();
            #endregion

            #region ConstrLimpa
            for (int i = 10; i >= 0; i--)
            {
                for (int j = 10; j >= 0; j--)
                {
                    Constr[i, j] = null;
                }
            }
            #endregion

            #region Setup
            // Every building goes on a grass cell; none lands on a river or forest tile set above.
            setConstr(1, 2, new Residencia(), 1);
            setConstr(2, 2, new Residencia(), 1);
            setConstr(3, 7, new Comercio(), 3);
            setConstr(3, 8, new Residencia(), 1);
            setConstr(4, 7, new Residencia(), 1);
            setConstr(4, 8, new Policia(), 1);
            setConstr(5, 7, new Escola(), 2);
            setConstr(6, 1, new Industria(), 1);
            setConstr(7, 1, new Termica(), 1);
            #endregion
        }
    }
}
