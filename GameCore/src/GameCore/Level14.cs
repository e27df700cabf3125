/*
 * Sets up level 14: its mission sequence, round limit, clean water, CO2 absorption and a fixed
 * 11x11 starting map of terrain and buildings. Iniciar sets the mission number before calling
 * base.Iniciar. Configurar calls base.Configurar first, then assigns this level's values and fills
 * Terra and Constr, so these take effect over anything the base assigns. GeraMissao hands out the
 * two level missions in order, one at a time.
 */
using System;
using System.Linq;

namespace GameCore
{
    class Level14 : Cenario
    {
        internal override bool GeraMissao()
        {
            // Nothing new starts while a mission is in progress; the method then returns false.
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv14_Q1))
                {
                    Mundo.MissaoAtual = new Lv14_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

                // Reached only when Lv14_Q1 is already finished, so Q2 always follows Q1. With
                // both finished, the method returns false.
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv14_Q2))
                {
                    Mundo.MissaoAtual = new Lv14_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }
            return false;
        }

        internal override void Iniciar()
        {
            nroMissao = 14;

            base.Iniciar();
        }

        protected override void Configurar()
        {
            base.Configurar();
            NumRounds = 200;
            QuantAguaPotavel = 20;
            AbsCO2 = 0.4;

            // Every cell of the 11x11 grid starts as grass, and the lines below overwrite single
            // cells.
            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    Terra[i,j] = Terreno.CriaGrama();
                }
            }
            // Two rivers run along second index 5 and 9. Each has a spring tip (at [4,5] and
            // [6,9]), a spring next to it, and river cells up to first index 10.
            Terra[4, 5] = Terreno.CriaPontaNascente();
            Terra[5, 5] = Terreno.CriaNascente();
            Terra[6, 5] = Terreno.CriaRio();
            Terra[7, 5] = Terreno.CriaRio();
            Terra[8, 5] = Terreno.CriaRio();
            Terra[9, 5] = Terreno.CriaRio();
            Terra[6, 9] = Terreno.CriaPontaNascente();
            Terra[7, 9] = Terreno.CriaNascente();
            Terra[8, 9] = Terreno.CriaRio();
            Terra[9, 9] = Terreno.CriaRio();
            Terra[10, 5] = Terreno.CriaRio();
            Terra[10, 9] = Terreno.CriaRio();

            // Forest cells, mostly along the edges at first index 0 and 10.
            Terra[0, 2] = Terreno.CriaFloresta();
            Terra[0, 3] = Terreno.CriaFloresta();
            Terra[0, 4] = Terreno.CriaFloresta();
            Terra[0, 5] = Terreno.CriaFloresta();
            Terra[0, 9] = Terreno.CriaFloresta();
            Terra[0, 10] = Terreno.CriaFloresta();
            Terra[1, 4] = Terreno.CriaFloresta();
            Terra[1, 10] = Terreno.CriaFloresta();
            Terra[3, 0] = Terreno.CriaFloresta();
            Terra[7, 10] = Terreno.CriaFloresta();
            Terra[8, 0] = Terreno.CriaFloresta();
            Terra[8, 10] = Terreno.CriaFloresta();
            Terra[9, 3] = Terreno.CriaFloresta();
            Terra[9, 4] = Terreno.CriaFloresta();
            Terra[9, 6] = Terreno.CriaFloresta();
            Terra[9, 10] = Terreno.CriaFloresta();
            Terra[10, 2] = Terreno.CriaFloresta();
            Terra[10, 3] = Terreno.CriaFloresta();
            Terra[10, 4] = Terreno.CriaFloresta();
            Terra[10, 6] = Terreno.CriaFloresta();
            Terra[10, 7] = Terreno.CriaFloresta();
            Terra[10, 8] = Terreno.CriaFloresta();
            Terra[10, 10] = Terreno.CriaFloresta();

            

            // Clears every building cell, so only the fixed placements below remain on the map.
            for (int i = 10; i >= 0; i--)
                for (int j = 10; j >= 0; j--)
                     Constr[i, j] = null;

            // Places 32 buildings at fixed cells; the fourth argument differs per building and is
            // passed as given.
            setConstr(1, 1, new Industria(),1);
            setConstr(1, 7, new Comercio(), 4);
            setConstr(2, 4, new Escola() ,1);
            setConstr(2, 6, new Residencia() , 1);
            setConstr(2, 7, new Residencia() , 3);
            setConstr(3, 3, new Comercio() , 4);
            setConstr(3, 7, new Hospital() , 3);
            setConstr(3, 10, new Termica() , 2);
            setConstr(4, 2, new Comercio() , 3);
            setConstr(4, 3, new Escola() , 1);
            setConstr(4, 6, new Residencia() , 1);
            setConstr(4, 7, new Residencia() , 2);
            setConstr(4, 8, new Policia() , 2);
            setConstr(4, 10, new Residencia() ,1);
            setConstr(5, 2, new Residencia() , 3);
            setConstr(5, 3, new Policia() ,1);
            setConstr(5, 6, new Residencia() , 1);
            setConstr(5, 7, new Comercio() , 1);
            setConstr(5, 8, new Residencia() , 1);
            setConstr(5, 9, new Praca() , 3);
            setConstr(6, 1, new Residencia() , 1);
            setConstr(6, 2, new Comercio() , 3);
            setConstr(6, 3, new Escola() ,1);
            setConstr(6, 6, new Policia() , 3);
            setConstr(6, 8, new Escola() , 2);
            setConstr(7, 2, new Policia() , 2);
            setConstr(7, 7, new Policia() , 2);
            setConstr(7, 8, new Residencia() , 1);
            setConstr(8, 4, new Industria() , 2);
            setConstr(8, 7, new Residencia() , 1);
            setConstr(8, 8, new Comercio() , 2);
            setConstr(9, 1, new Residencia() , 1);
          
        }
    }

}
