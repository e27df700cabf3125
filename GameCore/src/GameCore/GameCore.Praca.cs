/*
 * A 1×1 square that can stack up to level 3, lowering stress, revenue and trash by 2 per level and
 * raising the CO2 absorption of the land it falls on while it stands.
 */
namespace GameCore
{
	/// <summary>
	/// pracas contribui pra melhoria da qualidade da agua potavel, alem
	/// disso absorve co2
	/// </summary>
	class Praca : Prefeitura
	{
		internal Praca()
		{
			tamX = 1;
			tamY = 1;
			nivel = 1;
			MaxNivel = 3;
			TextoIlust = Mundo.Textos.GetString(eStrings.DescSquare);
		}

		/// <summary>
		/// Derived from Lixo, which is -2 per level, so a level 3 square passes -6 to calcAguaSuja;
		/// CO2 below works the same way.
		/// </summary>
		internal override int AguaSuja {
			get {
				return Construcao.calcAguaSuja(Lixo);
			}
		}

		internal override int CO2 {
			get {
				return Construcao.calcCO2(Lixo);
			}
		}

		public override string ToString()
		{
			return Mundo.Textos.GetString(eStrings.NameSquare);
		}

		internal override Construcao novaInstancia()
		{
			return new Praca();
		}

		internal override void aoCair()
		{
			// The land tile is checked for null before its absorption is set, and aoDestruir
			// clears the same value back to 0.
			if (Mundo.GetTerra(PosX, PosY) != null) {
				Mundo.GetTerra(PosX, PosY).AbsCO2 = 0.5;
			}
			base.aoCair();
		}
		 
		internal override void aoDestruir()
		{
			if (Mundo.GetTerra(PosX, PosY) != null) {
				Mundo.GetTerra(PosX, PosY).AbsCO2 = 0;
			}
			base.aoDestruir();
		}

        internal override int Emprego {
			get {
				return 0;
			}
		}

        internal override int Energia {
			get {
				return 0;
			}
		}

        internal override int Extress {
			get {
				return -2 * Nivel;
			}
		}

        internal override int Faturamento {
			get {
				return -2 * Nivel;
			}
		}

        internal override int Lixo {
			get {
				return -2 * Nivel;
			}
		}
	}
}
