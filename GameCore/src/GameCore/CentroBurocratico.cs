/*
 * Defines a one-tile special construction with a fixed cost of 0 and a single level. When it
 * lands, it sets Mundo.PoderDiminuirVelocidade to 7 and registers itself in
 * Mundo.CentroBurocracia. When it is destroyed, it clears that reference. Its stats are constants:
 * Emprego 4, Energia -2, and Extress, Faturamento and Lixo all 0. AguaSuja and CO2 are derived
 * from that zero Lixo through the base helpers. Forest terrain is accepted outright, and any other
 * terrain falls back to the inherited compatibility rule.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;


namespace GameCore
{
    /// <summary>
    /// Lentidão das peças
    /// </summary>
    internal class CentroBurocratico : Especiais
    {
        internal CentroBurocratico()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 0;
            TextoIlust = Mundo.Textos.GetString( eStrings.DescBurCenter );

            EnumEsp = eConstrEspeciais.CentroBurocratico;           
        }

        /// <summary>
        /// The world fields are set before base.aoCair runs, so anything the base method reads from
        /// them already sees the new values.
        /// </summary>
        internal override void aoCair()
        {
            Mundo.PoderDiminuirVelocidade = 7;

            Mundo.CentroBurocracia = this;

            base.aoCair();
        }

        /// <summary>
        /// The world reference is cleared before the base teardown runs, so this instance does not
        /// stay registered after it is destroyed.
        /// </summary>
        internal override void aoDestruir()
        {
            Mundo.CentroBurocracia = null;

            base.aoDestruir();
        }

        public override string ToString()
        {
            return NomePecaEspecial(eConstrEspeciais.CentroBurocratico);
        }

        /// <summary>
        /// Returns a fresh object with the constructor defaults rather than a copy of this
        /// instance's state.
        /// </summary>
        internal override Construcao novaInstancia()
        {
            return new CentroBurocratico();
        }
        /// <summary>
        /// AguaSuja is computed from Lixo, which is fixed at 0 in this class, so both AguaSuja and
        /// CO2 equal whatever the base helpers give for an input of zero.
        /// </summary>
        internal override int AguaSuja
        {
            get
            {
                return calcAguaSuja(Lixo);
            }
        }
        internal override int CO2
        {
            get
            {
                return calcCO2(Lixo);
            }
        }
        /// <summary>
        /// Reports Floresta tiles as Compativel; every other terrain type gets the result of the
        /// inherited check.
        /// </summary>
        override internal eCompTerra compativelTerra(Terreno terra)
        {
            if (terra.Tipo == eTipoTerreno.Floresta)
                return eCompTerra.Compativel;

            return base.compativelTerra(terra);
        }
        internal override int Emprego
        {
            get
            {
                return 4;
            }
        }
        internal override int Energia
        {
            get
            {
                return -2;
            }
        }
        internal override int Extress
        {
            get
            {
                return 0;
            }
        }
        internal override int Faturamento
        {
            get
            {
                return 0;
            }
        }
        internal override int Lixo
        {
            get
            {
                return 0;
            }
        }
    }
}
