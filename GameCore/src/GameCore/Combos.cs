/*
 * Declares an empty building category and its one concrete kind here, a 1x1 building at level 1
 * that cannot be upgraded. It gives fixed stats from constant trash, stress and energy values, and
 * it lowers popularity by one whenever it falls.
 */
using CityRain;

namespace GameCore
{
	abstract class Combos : Construcao
	{
	}

	class Favela: Combos
	{
		internal Favela()
		{
			tamX = 1;
			tamY = 1;
			this.nivel = 1;
			this.MaxNivel = 1;
		}
		
		public override string ToString()
		{
			return "Shantytown";
		}
		
		internal override Construcao novaInstancia()
		{
			return new GameCore.Favela();
		}
		
		internal override int AguaSuja
		{
			// Both pollution values are derived from the constant Lixo of 5.
			get { return Construcao.calcAguaSuja(Lixo); }
		}
		
		internal override int CO2
		{
			get { return Construcao.calcCO2(Lixo); }
		}
		
		internal override void aoCair()
		{
			base.aoCair();
			// Runs after the base fall handling.
			Mundo.NivelPopularidade -= 1;
		}

		internal override int Emprego
		{
			get { return 0; }
		}
		
		internal override int Energia
		{
			get { return -1; }
		}
		
		internal override int Extress
		{
			get { return 5; }
		}
		
		internal override int Faturamento
		{
			get { return 0; }
		}
		
		internal override int Lixo
		{
			get { return 5; }
		}
	}
}
