using System;
using GameCore;
namespace GameCore
{
	/// <summary>
	/// News shown while crime is above 7. Its text is chosen at random from three entries starting
	/// at Not07.
	/// </summary>
	class SegurancaBaixa : Noticia
	{
		internal SegurancaBaixa()
		{
			Humor = eHumor.Aflita;
		}

		internal override string Mensagem{
			get {
				Random r = new Random();
				// This depends on Not07, Not07+1 and Not07+2 being consecutive values in eStrings.
				return Mundo.Textos.GetString((eStrings)((int)eStrings.Not07 + r.Next(3)));
			}
		}

		internal override bool AindaValida()
		{
			return Mundo.Crimes > 7;
		}
	}
}
