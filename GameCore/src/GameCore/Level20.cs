/*
 * Scenario 20 is a 200-round map with one unit of drinking water and CO2 absorption of 0.1. The
 * map is all grass except a river row flanked by forest, and it has no starting buildings. It
 * offers a single mission, Lv20_Q1, until that mission is finished.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace GameCore
{
    [Serializable]
    internal class Level20 : Cenario
    {

        /// <summary>
        /// Starts Lv20_Q1 only when no mission is running and Lv20_Q1 is not yet finished; returns
        /// true only when it starts one.
        /// </summary>
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv20_Q1))
                {
                    Mundo.MissaoAtual = new Lv20_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
            }
            return false;
        }

        internal override void Iniciar()
        {
            // Set before base.Iniciar, so the value is already 20 when the base method runs.
            nroMissao = 20;

            base.Iniciar();
        }

        protected override void Configurar()
        {
            // Base settings are applied first, so the values below override them.
            base.Configurar();

            NumRounds = 200;

            QuantAguaPotavel = 1;

            AbsCO2 = 0.1;

            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    Terra[i, j] = Terreno.CriaGrama();
                }
            }

            // For every first index from 0 to 10, second index 3 is forest, 4 is river and 5 is
            // forest, which gives an unbroken river band across the map.
            Terra[0, 3] = Terreno.CriaFloresta();
            Terra[0, 4] = Terreno.CriaRio();
            Terra[0, 5] = Terreno.CriaFloresta();
            
            Terra[1, 3] = Terreno.CriaFloresta();
            Terra[1, 4] = Terreno.CriaRio();
            Terra[1, 5] = Terreno.CriaFloresta();
           
            Terra[2, 3] = Terreno.CriaFloresta();
            Terra[2, 4] = Terreno.CriaRio();
            Terra[2, 5] = Terreno.CriaFloresta();
            
            Terra[3, 3] = Terreno.CriaFloresta();
            Terra[3, 4] = Terreno.CriaRio();
            Terra[3, 5] = Terreno.CriaFloresta();
            
            Terra[4, 3] = Terreno.CriaFloresta();
            Terra[4, 4] = Terreno.CriaRio();
            Terra[4, 5] = Terreno.CriaFloresta();
            
            Terra[5, 3] = Terreno.CriaFloresta();
            Terra[5, 4] = Terreno.CriaRio();
            Terra[5, 5] = Terreno.CriaFloresta();
            
            Terra[6, 3] = Terreno.CriaFloresta();
            Terra[6, 4] = Terreno.CriaRio();
            Terra[6, 5] = Terreno.CriaFloresta();
            
            Terra[7, 3] = Terreno.CriaFloresta();
            Terra[7, 4] = Terreno.CriaRio();
            Terra[7, 5] = Terreno.CriaFloresta();
            
            Terra[8, 3] = Terreno.CriaFloresta();
            Terra[8, 4] = Terreno.CriaRio();
            Terra[8, 5] = Terreno.CriaFloresta();
            
            Terra[9, 3] = Terreno.CriaFloresta();
            Terra[9, 4] = Terreno.CriaRio();
            Terra[9, 5] = Terreno.CriaFloresta();
            
            Terra[10, 3] = Terreno.CriaFloresta();
            Terra[10, 4] = Terreno.CriaRio();
            Terra[10, 5] = Terreno.CriaFloresta();

            #region Constroi

            // Every construction slot is emptied, so this level starts with nothing built.
            for (int i = 10; i >= 0; i--)
            {
                for (int j = 10; j >= 0; j--)
                {
                    Constr[i, j] = null;
                }
            }

            #endregion

        }

    }
}
