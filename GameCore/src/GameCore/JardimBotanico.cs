/*
 * A one-tile special building that costs 850, has a single level and can be placed on forest or
 * grass, or elsewhere by the base rules. It raises the environmental awareness level by 3 when
 * placed and lowers it by 4 when destroyed. On destruction it also clears the helper tiles
 * recorded in listJardimAux.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GameCore
{
    [Serializable]
    internal class JardimBotanico : Especiais
    {
        /// <summary>
        /// Positions of helper pieces tied to this garden; aoDestruir empties each one that still
        /// holds a JardimBotanico_Aux.
        /// </summary>
        internal List<JardimBotanico_Aux> listJardimAux;

        internal JardimBotanico()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 850;
            TextoIlust = "Parabéns, agora sua cidade terá mais vida e beleza.";
            EnumEsp = eConstrEspeciais.JardimBotanico;
            listJardimAux = new List<JardimBotanico_Aux>();
        }

        #region IConstrucao Members

        /// <summary>
        /// AguaSuja and CO2 are both derived from Lixo, which is 4, through the shared Construcao
        /// helpers, so changing Lixo changes them too.
        /// </summary>
        internal override int AguaSuja
        {
            get
            {
                return Construcao.calcAguaSuja(Lixo);
            }
        }

        #endregion

        internal override int CO2
        {
            get
            {
                return Construcao.calcCO2(Lixo);
            }
        }

        internal override Construcao novaInstancia()
        {
            return new JardimBotanico();
        }

        internal override void aoCair()
        {
            Mundo.nivelConsAmbiental += 3;
            base.aoCair();
        }

        internal override void aoDestruir()
        {
            base.aoDestruir();

            for (int i = 0; i < listJardimAux.Count; i++)
            {
                // Tiles that now hold something else are left alone.
                if ((Mundo.GetConstr(listJardimAux[i].PosX, listJardimAux[i].PosY) as GameCore.JardimBotanico_Aux)!=null)
                {
                    Mundo.setConstr(
                     listJardimAux[i].PosX,
                     listJardimAux[i].PosY,
                     null);
                }
            }

            // Placing and then destroying one garden leaves nivelConsAmbiental 1 lower than
            // before: 3 up, then 4 down.
            Mundo.nivelConsAmbiental -= 4;
            Mundo.destroirTodaPeca = true;
        }

     

        internal override eCompTerra compativelTerra(Terreno terra)
        {
            if (terra.Tipo == eTipoTerreno.Floresta)
            {
                return eCompTerra.Compativel;
            }
            else if (terra.Tipo == eTipoTerreno.Grama)
            {
                return eCompTerra.Compativel;
            }
            else
            {
                return base.compativelTerra(terra);
            }
        }

        #region IConstrucao Members

        /// <summary>
        /// Fixed effects for each garden: 2 jobs, and energy, stress and revenue of -4, -5 and -3.
        /// </summary>
        internal override int Emprego
        {
            get { return 2; }
        }


        internal override int Energia
        {
            get { return -4; }
        }

        internal override int Extress
        {
            get { return -5; }
        }

        internal override int Faturamento
        {
            get { return -3; }
        }
        internal override int Lixo
        {
            get { return 4; }
        }

        #endregion
    }
}
