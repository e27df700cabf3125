/*
 * Defines a 1x1 special building with a single level and a cost of 800. It returns fixed values
 * for each effect, so its effects do not depend on level or neighbours.
 */
namespace GameCore
{
    internal class BioDiesel : Especiais
    {
        internal BioDiesel()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 800;
            TextoIlust = "Biofuel is any fuel whose origin is not fossil. It can be made, for example, from organic wastes, giving a positive environmental balance.";
            EnumEsp = eConstrEspeciais.BioDiesel;
        }

        public override string ToString()
        {
            return "BioDiesel";
        }

        internal override int AguaSuja
        {
            // Lixo is always 0 here, so this is whatever calcAguaSuja gives for zero.
            get { return calcAguaSuja(Lixo); }
        }

        internal override int CO2
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns a new building with the constructor defaults, not a copy of this one's current
        /// state.
        /// </summary>
        internal override Construcao novaInstancia()
        {
            return new BioDiesel();
        }

        internal override int Emprego
        {
            get { return 1; }
        }

        /// <summary>
        /// Energia and Faturamento are fixed at -1 and Emprego at 1, whatever the position.
        /// </summary>
        internal override int Energia
        {
            get { return -1; }
        }

        internal override int Extress
        {
            get { return 0; }
        }

        internal override int Faturamento
        {
            get { return -1; }
        }

        internal override int Lixo
        {
            get { return 0; }
        }
    }
}
