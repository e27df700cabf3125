/*
 * Defines a 1×1 special building with one level and no cost that gives 4 jobs, uses 2 energy and
 * produces no garbage, stress or income. Its dirty-water and CO2 values come from the shared
 * Construcao formulas applied to its garbage value of 0. When placed, it sets Mundo.energiaBack to
 * 15 and then runs the base placement logic. Forest terrain counts as compatible, and any other
 * terrain falls back to the base rule.
 */
using System;
using System.Text;

namespace GameCore
{ 
    internal class CentroUrbanismo : Especiais
    {
        internal CentroUrbanismo()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 0;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescUrbCenter);
            EnumEsp = eConstrEspeciais.CentroUrbanismo;
        }

        public override String ToString()
        {
            return Especiais.NomePecaEspecial(eConstrEspeciais.CentroUrbanismo);
        }

        internal override Construcao novaInstancia()
        {
            return new CentroUrbanismo();
        }

        /// <summary>
        /// Lixo is always 0 here, so both formulas receive 0.
        /// </summary>
        internal override int AguaSuja
        {
            get { return Construcao.calcAguaSuja(Lixo); }
        }

        internal override int CO2
        {
            get { return Construcao.calcCO2(Lixo); }
        }

        internal override void aoCair()
        {
            Mundo.energiaBack = 15;
            base.aoCair();
        }

        internal override eCompTerra compativelTerra(Terreno terra)
        {
            if (terra.Tipo == eTipoTerreno.Floresta)
                return eCompTerra.Compativel;
            else
                return base.compativelTerra(terra);
        }

        internal override int Emprego
        {
            get { return 4; }
        }

        internal override int Energia
        {
            get { return -2; }
        }

        internal override int Extress
        {
            get{return 0;}
        }

        internal override int Faturamento
        {
            get{return 0;}
        }

        internal override int Lixo
        {
            get { return 0; }
        }
    }
}
