/*
 * Defines a one-tile, single-level, zero-cost special building that raises commercial and
 * industrial efficiency in Mundo by 6 while it stands. Its figures are fixed: 5 revenue, -3
 * energy, and no jobs, stress or trash. Dirty water and CO2 are derived from the zero trash value
 * through the base helpers.
 */
namespace GameCore
{
    class BancoFederal : Especiais
    {
        internal BancoFederal()
        {
            this.tamX = 1;
            this.tamY = 1;
            this.nivel = 1;
            MaxNivel = 1;
            this.custo = 0;
            TextoIlust = "Banks can make loans, helping the city to grow economically, thus increasing city's income.";
            EnumEsp = eConstrEspeciais.BancoFederal;
        }

        /// <summary>
        /// Passes Lixo, which is 0 here, so changing the trash output also changes dirty water and
        /// CO2.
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

		public override string ToString()
        {
            return NomePecaEspecial(eConstrEspeciais.BancoFederal);
        }

        internal override Construcao novaInstancia()
        {
            return new BancoFederal();
        }


        /// <summary>
        /// Adds to the shared efficiency counters when the piece lands. aoDestruir subtracts the
        /// same 6, so both must change together or efficiency drifts each time a bank is built and
        /// removed.
        /// </summary>
        internal override void aoCair()
        {
            Mundo.eficComer += 6;
            Mundo.eficIndus += 6;
            base.aoCair();
        }

        internal override void aoDestruir()
        {
            Mundo.eficComer -= 6;
            Mundo.eficIndus -= 6;
            base.aoDestruir();
        }

        internal override int Emprego
        {
            get 
            {
                return 0;
            }
        }
        internal override int Energia
        {
            get 
            {
                return -3;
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
                return 5;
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
