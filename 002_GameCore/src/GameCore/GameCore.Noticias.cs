using System;
using GameCore;
namespace GameCore
{
	/// <summary>
	/// News shown while crime is above 7. Its text is chosen at random from three entries starting
	/// at Seg1.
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
				// This depends on Seg1, Seg1+1 and Seg1+2 being consecutive values in eStrings.
				return Mundo.Textos.GetString((eStrings)((int)eStrings.Seg1 + r.Next(3)));
			}
		}

		internal override bool AindaValida()
		{
			return Mundo.Crimes > 7;
		}
	}
}
