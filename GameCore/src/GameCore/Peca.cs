/*
 * Civil is the base of the residential, commercial and industrial pieces. It holds two rotations
 * that choose the next piece and turn the preview list of types. Residencia is the housing piece,
 * whose figures scale with its level and whose stress depends on its neighbours.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GameCore
{
	internal abstract class Civil:Construcao
	{
        //muda a peça que será sorteada para a proxima jogada (vai alternando entre residencia e comercio / industria e depois entre comercio e industria
		internal static void mudarPecaAtual(ref Peca p, ref List<Type> l)
		{
			// The cycle is Residencia, then Industria, then Comercio. Any other piece, null
			// included, becomes Residencia.
			if (p is Residencia)
				p = new Industria();
			else if (p is Industria)
				p = new Comercio();
			else
				p = new Residencia();
			// An empty list is filled with the three types but not rotated in the same call.
			// Otherwise the first entry moves to the end, so [R, I, C] becomes [I, C, R].
			if(l.Count == 0)
			{
				l.Add(typeof(Residencia));
				l.Add(typeof(Industria));
				l.Add(typeof(Comercio));
			}
			else
			{
				l.Add(l[0]);
				l.RemoveAt(0);
			}
		}

		internal static void mudarPecaAtualCont(ref Peca p, ref List<Type> l)
		{
			// This is the reverse cycle, Residencia, then Comercio, then Industria. The list is
			// rotated right: the last entry moves to the front, so [R, I, C] becomes [C, R, I].
			if (p is Residencia)
				p = new Comercio();
			else if (p is Comercio)
				p = new Industria();
			else
				p = new Residencia();
			if (l.Count == 0)
			{
				l.Add(typeof(Residencia));
				l.Add(typeof(Industria));
				l.Add(typeof(Comercio));
			}
			else
			{
				l.Insert(0, l[l.Count - 1]);
				l.RemoveAt(l.Count - 1);
			}
		}
	}

	internal class Residencia : Civil
	{
		private bool temGreenRoaf = false;
		internal Residencia()
		{
			tamX = 1;
			tamY = 1;
			nivel = 1;
			MaxNivel = 5;
            // The green roof is set once, at creation, from whether Mundo.greenRoaf exists. Any
            // later change has to go through the setter.
            TemGreenRoaf = !(Mundo.greenRoaf == null);
			TextoIlust = Mundo.Textos.GetString(eStrings.DescResidence);
		}

		internal bool TemGreenRoaf
		{
			get { return temGreenRoaf; }
			set { temGreenRoaf = value; }
		}
        internal override int AguaSuja
        {
            get
            {
                // Twice the dirty water the helper gives for this house's trash.
                return calcAguaSuja(Lixo)*2;
            }
        }
        internal override int CO2
        {
            get
            {
                // CO2 is zero while a BioDiesel is among the built specials.
                if (Mundo.listaEspeciais.Contains(typeof(BioDiesel)))
                    return 0;
                return calcCO2(Lixo);
            }
        }
		public override string ToString()
		{
            return Mundo.Textos.GetString(eStrings.NameResidence);
		}

		internal override Construcao novaInstancia()
		{
			return new Residencia();
		}

		internal override int Emprego
		{
			get
			{
				return -3*Nivel;
			}
		}

		internal override int Energia
		{
			get
			{
				return -2*Nivel;
			}
		}

		internal override int Extress
		{
			get
			{
				// Scans the 3 by 3 block around the house, its own cell included, and skips cells
				// off the board. Each square lowers stress by one and each industry raises it by
				// one. Two squares give max(1-2,0) = 0, and two industries give 3. The result is
				// never below 0.
				int nPracas = 0;
				int nIndustrias = 0;
				for (int i = -1; i < 2; i++)
				{
					for (int j = -1; j < 2; j++)
					{
						if (Mundo.posValida(i + PosX, j + PosY))
						{
							if (Mundo.GetConstr(i + PosX, j + PosY) is Praca)
								nPracas++;
							else if (Mundo.GetConstr(i + PosX, j + PosY) is Industria)
								nIndustrias++;
						}
					}
				}
				return System.Math.Max(1 - nPracas + nIndustrias, 0);
			}
		}

		internal override int Faturamento
		{
			get
			{
				return 2*Nivel;
			}
		}

		internal override int Lixo
		{
			get
			{
				return Nivel;
			}
		}
	}
}
