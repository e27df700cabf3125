/*
 * A fire brigade special building with one level and no cost. Each round it takes 3 from revenue,
 * and its Lixo figure is -10. Dirty water and CO2 are derived from that negative figure through
 * the shared helpers.
 */
using System.Text;

namespace GameCore
{
	class Bombeiros: Especiais
	{

		internal Bombeiros()
		{
			tamX = 1;
			tamY = 1;
			nivel = 1;
			MaxNivel = 1;
			custo = 0;
			TextoIlust = Mundo.Textos.GetString(eStrings.DescFireFighters);
			EnumEsp = eConstrEspeciais.Bombeiros;
		}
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
		internal override Construcao novaInstancia()
		{
			return new Bombeiros();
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
				return -3;
			}
		}

		internal override int Lixo
		{
			get
			{
				return -10;
			}
		}
	}
}
