using System;
using GameCore;
namespace GameCore
{
	/// <summary>
	/// News shown while school demand is above 7. Its text is chosen at random from three entries
	/// starting at Not15.
	/// </summary>
	class EducacaoBaixa : Noticia
	{
		internal EducacaoBaixa()
		{
			Humor = eHumor.Aflita;
		}

		internal override string Mensagem{
			get {
				Random r = new Random();
				// This depends on Not15, Not15+1 and Not15+2 being consecutive values in eStrings.
				return Mundo.Textos.GetString((eStrings)((int)eStrings.Not15 + r.Next(3)));
			}
		}

		internal override bool AindaValida()
		{
			return Mundo.DemEscolas > 7;
		}
	}
}
