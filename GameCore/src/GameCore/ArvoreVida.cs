/*
 * A special building whose effects come mostly from its drop and removal hooks. Each round it
 * yields 5 revenue and zero jobs, energy, stress and trash. Dropping it doubles the world score
 * and raises commercial and industrial efficiency by 2.
 */
using System;

namespace GameCore
{
	class ArvoreVida:Especiais
	{

		internal ArvoreVida()
		{
			tamX = 1;
			tamY = 1;
			nivel = 1;
			MaxNivel = 1;
			custo = 0;
			TextoIlust = "Colossal tree with centuries of life. Greatly increases the incoming by attracting tourists. Double the points you earn in each round.";
            EnumEsp = eConstrEspeciais.ArvoreDaVida;
		}
        /// <summary>
        /// Dirty water here, and CO2 below, come from the shared helpers fed with Lixo, which is 0
        /// for this building.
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
            return NomePecaEspecial(eConstrEspeciais.ArvoreDaVida);
		}

		internal override Construcao novaInstancia()
		{
			return new ArvoreVida();
		}

		/// <summary>
		/// The world changes are made before base.aoCair runs. A score of 7 becomes 14, and both
		/// efficiencies rise by 2.
		/// </summary>
		internal override void aoCair()
		{
			Mundo.score *= 2;
			Mundo.eficComer += 2;
			Mundo.eficIndus += 2;
			base.aoCair();
		}

		/// <summary>
		/// Removal subtracts 2 from each efficiency, undoing what placement added.
		/// Integer halving of the score drops an odd remainder.
		/// </summary>
		internal override void aoDestruir()
		{
            Mundo.eficComer -= 2;
            Mundo.eficIndus -= 2;
			Mundo.score /= 2;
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
				return 0;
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
