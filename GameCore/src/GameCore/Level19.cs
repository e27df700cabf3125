/*
 * Sets up level 19: an 11 by 11 grass map with two water lines, forest cells and pre-placed
 * buildings, plus two missions started in order. GeraMissao starts Lv19_Q1 until it is finished,
 * then Lv19_Q2. It returns false once both are finished or while a mission is already running.
 */
namespace GameCore
{
    #region Using Directives

    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using System.Linq;
    
    #endregion

    internal class Level19 : Cenario
    {
        #region Metodos
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv19_Q1))
                {
                    Mundo.MissaoAtual = new Lv19_Q1();
                    Mundo.MissaoAtual.iniciar();

                    return true;
                }
                else
                {
                    if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv19_Q2))
                    {
                        Mundo.MissaoAtual = new Lv19_Q2();
                        Mundo.MissaoAtual.iniciar();

                        return true;
                    }   
                }
            }

            return false;
        }

        internal override void Iniciar()
        {
            nroMissao = 19;
            base.Iniciar();
        }

        protected override void Configurar()
        {
            base.Configurar();

            NumRounds = 200;
            // Level limits of 200 rounds, potable water 2 and CO2 absorption 0, assigned after
            // base.Configurar.
            QuantAguaPotavel = 2;
            AbsCO2 = 0;

            // Fills every cell with grass first, so the assignments below only overwrite the cells
            // they name.
            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    Terra[i, j] = Terreno.CriaGrama();
                }
            }


            // Two water lines run along y = 3 and y = 8. Each starts with CriaPontaNascente, then
            // CriaNascente, then river cells out to the right edge at x = 10.
            Terra[2, 3] = Terreno.CriaPontaNascente();
            Terra[3, 3] = Terreno.CriaNascente();
            Terra[4, 3] = Terreno.CriaRio();
            Terra[5, 3] = Terreno.CriaRio();
            Terra[6, 3] = Terreno.CriaRio();
            Terra[7, 3] = Terreno.CriaRio();
            Terra[8, 3] = Terreno.CriaRio();
            Terra[9, 3] = Terreno.CriaRio();
            Terra[10, 3] = Terreno.CriaRio();

            Terra[7, 8] = Terreno.CriaPontaNascente();
            Terra[8, 8] = Terreno.CriaNascente();
            Terra[9, 8] = Terreno.CriaRio();
            Terra[10, 8] = Terreno.CriaRio();



            // Forest lines y = 4 from x = 3 to 10, next to the first water line, with a few more
            // cells around the second line and one at (2,8).
            Terra[2, 8] = Terreno.CriaFloresta();
            Terra[3, 4] = Terreno.CriaFloresta();
            Terra[4, 4] = Terreno.CriaFloresta();
            Terra[5, 4] = Terreno.CriaFloresta();
            Terra[6, 4] = Terreno.CriaFloresta();
            Terra[7, 4] = Terreno.CriaFloresta();
            Terra[7, 9] = Terreno.CriaFloresta();
            Terra[8, 4] = Terreno.CriaFloresta();
            Terra[8, 7] = Terreno.CriaFloresta();
            Terra[8, 9] = Terreno.CriaFloresta();
            Terra[9, 4] = Terreno.CriaFloresta();
            Terra[9, 7] = Terreno.CriaFloresta();
            Terra[10, 4] = Terreno.CriaFloresta();
            Terra[10, 7] = Terreno.CriaFloresta();

            // Constructions are cleared before the setConstr calls, so the buildings below go onto
            // an empty grid.
            for (int i = 10; i >= 0; --i)
            {
                for (int j = 10; j >= 0; --j)
                {
                    Constr[i, j] = null;
                }
            }

            // The fourth setConstr argument differs per building and is passed exactly as written.
            setConstr(0, 5, new Lixo(), 3);
            //casas
            setConstr(1, 1, new Industria(), 1);
            setConstr(2, 5, new Policia(), 1);
            setConstr(2, 6, new Industria(), 1);
            setConstr(3, 1, new Residencia(), 1);
            setConstr(3, 5, new Termica(), 2);
            setConstr(4, 1, new Comercio(), 1);
            setConstr(5, 8, new Industria(), 1);
            setConstr(6, 5, new Praca(), 2);

           
        }
        #endregion
    }
}
