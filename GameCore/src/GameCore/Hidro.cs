/*
 * A 1x1 power building with three levels that can only stand on a river tile, and every other
 * terrain destroys it. Its output grows with level: energy is 100 per level, jobs and stress are
 * one per level, income is -10 per level and trash is 3 per level. Falling or being destroyed
 * rewrites the spring and river tiles on its row to reflect the dam.
 */
using System.Text;
using GameCore;
using CityRain;

namespace GameCore
{
	class Hidro:Energia
	{
		internal Hidro():base()
		{
			tamX = 1;
			tamY = 1;
			nivel = 1;
			MaxNivel = 3;
			this.TextoIlust = GameCore.Mundo.Textos.GetString(eStrings.DescHydro);
		}
		
		public override string ToString()
		{
			return GameCore.Mundo.Textos.GetString(eStrings.NameHydro);
		}
		
		internal override Construcao novaInstancia()
		{
			return new GameCore.Hidro();
		}
		
		internal override int AguaSuja
		{
			get { return Construcao.calcAguaSuja(Lixo); }
		}
		
		internal override int CO2
		{
			get { return Construcao.calcCO2(Lixo); }
		}
		
		/// <summary>
		/// Only plain Rio is compatible, so a tile already in any dam variant is not.
		/// </summary>
		internal override eCompTerra compativelTerra(Terreno terra)
		{
			if (terra.Tipo == eTipoTerreno.Rio)
			{
				return eCompTerra.Compativel;
			}
			else
			{
				return eCompTerra.DestroiConstrucao;
			}
		}
		
		internal override int Emprego
		{
			get { return this.Nivel; }
		}
		
		internal override int Energia
		{
			get { return this.Nivel * 100; }
		}
		
		internal override int Extress
		{
			get { return this.Nivel; }
		}
		
		internal override int Faturamento
		{
			get { return -10 * this.Nivel; }
		}
		
		internal override int Lixo
		{
			// Trash feeds AguaSuja and CO2, so level 3 gives 9 trash to both calculations.
			get { return nivel * 3; }
		}
		
		/// <summary>
		/// Tiles to the left of PosX on the same row become a level-based variant. Springs get
		/// value 7 + 2 * Nivel and rivers get 15 + 2 * Nivel, so level 2 gives 11 and 19.
		/// </summary>
		internal override void aoCair()
		{
			Terreno t;
			for (int i = 0; i < PosX; i++)
			{
				t = Mundo.GetTerra(i, PosY);
				switch (t.Tipo)
				{
					case eTipoTerreno.Nascente:
					case eTipoTerreno.Nascente_HidroZero:
					case eTipoTerreno.Nascente_HidroUm:
					case eTipoTerreno.Nascente_HidroDois:
					case eTipoTerreno.Nascente_HidroTres:
						t.Tipo = (eTipoTerreno)(7 + this.Nivel * 2);
						break;

					case eTipoTerreno.Rio:
					case eTipoTerreno.Rio_HidroZero:
					case eTipoTerreno.Rio_HidroUm:
					case eTipoTerreno.Rio_HidroDois:
					case eTipoTerreno.Rio_HidroTres:
						t.Tipo = (eTipoTerreno)(15 + this.Nivel * 2);
						break;
					case eTipoTerreno.NascenteSuja:
					case eTipoTerreno.Nascente_HidroZeroSujo:
					case eTipoTerreno.Nascente_HidroUmSujo:
					case eTipoTerreno.Nascente_HidroDoisSujo:
					case eTipoTerreno.Nascente_HidroTresSujo:
					case eTipoTerreno.Rio_HidroZeroSujo:
					case eTipoTerreno.Rio_HidroUmSujo:
					case eTipoTerreno.Rio_HidroDoisSujo:
						// The continue skips to the next column, so dirty variants are left as
						// they are.
						continue;

				}
			}
			// Every plain river tile to the right of the building becomes Rio_HidroZero, and any
			// other tile there is left unchanged.
			for (int i = PosX + 1; i < Mundo.LimiteX; i++)
			{
				t = Mundo.GetTerra(i, PosY);
				switch (t.Tipo)
				{
					case eTipoTerreno.Rio:
						t.Tipo = eTipoTerreno.Rio_HidroZero;
						break;
				}
			}
			base.aoCair();
		}
		
		internal override void aoDestruir()
		{
			// If the building does not stand on plain Rio, only the base destruction runs and the
			// row is not touched.
			if (Mundo.GetTerra(PosX, PosY).Tipo != eTipoTerreno.Rio) 
			{
				base.aoDestruir();
				return;
			}
			Terreno t;
			// Across the whole row, every clean spring or river variant goes back to its plain
			// type, and dirty tiles are skipped.
			for (int i = 0; i < Mundo.LimiteX; i++)
			{
				t = Mundo.GetTerra(i, PosY);
				switch (t.Tipo)
				{
					case eTipoTerreno.Nascente:
					case eTipoTerreno.Nascente_HidroZero:
					case eTipoTerreno.Nascente_HidroUm:
					case eTipoTerreno.Nascente_HidroDois:
					case eTipoTerreno.Nascente_HidroTres:
						t.Tipo = eTipoTerreno.Nascente;
						break;

					case eTipoTerreno.Rio:
					case eTipoTerreno.Rio_HidroZero:
					case eTipoTerreno.Rio_HidroUm:
					case eTipoTerreno.Rio_HidroDois:
					case eTipoTerreno.Rio_HidroTres:
						t.Tipo = eTipoTerreno.Rio;
						break;
					case eTipoTerreno.NascenteSuja:
					case eTipoTerreno.Nascente_HidroZeroSujo:
					case eTipoTerreno.Nascente_HidroUmSujo:
					case eTipoTerreno.Nascente_HidroDoisSujo:
					case eTipoTerreno.Nascente_HidroTresSujo:
					case eTipoTerreno.Rio_HidroZeroSujo:
					case eTipoTerreno.Rio_HidroUmSujo:
					case eTipoTerreno.Rio_HidroDoisSujo:
						continue;

				}
			}
			base.aoDestruir();
		}
	}
}
