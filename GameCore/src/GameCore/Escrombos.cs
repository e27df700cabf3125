/*
 * Rubble that occupies one cell and produces 2 trash and nothing else. Its level is drawn at
 * random from 1 to 3 even though MaxNivel is 1. Through ImageManager's base + Nivel - 1 rule, that
 * level picks one of slots 78 to 80.
 */
using System;

namespace GameCore
{
	class Escrombos:Construcao
	{
		private static Random randTipo = new Random();
		internal Escrombos()
		{
			tamX = 1;
			tamY = 1;
			nivel = (short)(1 + randTipo.Next(3));
			MaxNivel = 1;
		}

		public override string ToString()
		{
			return "Escrombos";
		}
		internal override Construcao novaInstancia()
		{
			return new Escrombos();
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
		/// <summary>
		/// base.aoDestruir is not called, so removing rubble skips the base removal steps.
		/// </summary>
		internal override void aoDestruir()
		{
			//não faz nada, é pra nãoo cagar o loop no peca.aoDestruir()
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
				return 0;
			}
		}

		internal override int Lixo
		{
			get
			{
				return 2;
			}
		}
	}
}
