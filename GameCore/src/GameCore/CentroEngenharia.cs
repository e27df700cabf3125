/*
 * Defines a one-tile, single-level, zero-cost special building. It gives 4 jobs at an energy value
 * of -2, with no stress, revenue or trash, and it can also be placed on forest. Its description
 * comes from the localized text table.
 */
namespace GameCore
{
    class CentroEngenharia : Especiais
    {
        internal CentroEngenharia()
        {
            this.tamX = 1;
            this.tamY = 1;
            this.nivel = 1;
            MaxNivel = 1;
            this.custo = 0;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescEngCenter);
            EnumEsp = eConstrEspeciais.CentroEngenharia;
        }

        public override string ToString()
        {
            return NomePecaEspecial(eConstrEspeciais.CentroEngenharia);
        }

        internal override Construcao novaInstancia()
        {
            return new CentroEngenharia();
        }

        /// <summary>
        /// Dirty water and CO2 both follow from Lixo, which is currently 0.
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
		/// Forest is accepted outright and any other terrain gets the base rule, so this only
		/// widens where the center may go.
		/// </summary>
		internal override eCompTerra compativelTerra(Terreno terra)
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
