/*
 * One-cell special building with a single level and no cost. When it lands it records the round
 * and registers itself in Mundo.esgoto, and when destroyed it clears that slot. purificacao grows
 * by 10 for each round since it landed. It adds no dirty water, reduces stress and garbage, costs
 * energy and revenue, and is allowed on forest.
 */
namespace GameCore
{
    class TratamentoEsgoto : Especiais
    {
        private int rodadaEntrou;

        internal TratamentoEsgoto()
        {
            tamX = 1;
            tamY = 1;
            this.nivel = 1;
            this.MaxNivel = 1;
            this.custo = 0;
            TextoIlust = "Processes the city's sewer, removing the pollutants before it is thrown in the river. Also helps to remove existing pollutants.";
            EnumEsp = eConstrEspeciais.TratamentoDeEsgoto;
        }
        public override string ToString()
        {
            return NomePecaEspecial(eConstrEspeciais.TratamentoDeEsgoto);
        }

        internal override Construcao novaInstancia()
        {
            return new TratamentoEsgoto();
        }
        /// <summary>
        /// Fixed at zero rather than derived from garbage, unlike the other buildings.
        /// </summary>
        internal override int AguaSuja
        {
            get { return 0; }
        }
        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }

        /// <summary>
        /// Placed at round 12 and read at round 15, this gives 30. Before aoCair runs, rodadaEntrou
        /// is 0, so the value is the round number × 10.
        /// </summary>
        internal int purificacao()
        {
            return (Mundo.rodada - rodadaEntrou) * 10;
        }

        internal override void aoCair()
        {
            base.aoCair();
            // Mundo.esgoto holds one plant, so the last one to land is the one registered.
            // Destroying any of them empties the slot.
            this.rodadaEntrou = Mundo.rodada;
            Mundo.esgoto = this;
        }

        internal override void aoDestruir()
        {
            // The slot is cleared before the base teardown runs.
            Mundo.esgoto = null;
            base.aoDestruir();
        }

        internal override eCompTerra compativelTerra(Terreno terra)
        {
            if (terra.Tipo == eTipoTerreno.Floresta)
                return eCompTerra.Compativel;
            return base.compativelTerra(terra);
        }

        internal override int Emprego
        {
            get { return 1; }
        }
        internal override int Energia
        {
            get { return -10; }
        }
        internal override int Extress
        {
            get { return -5; }
        }
        internal override int Faturamento
        {
            get { return -5; }
        }
        internal override int Lixo
        {
            // A negative garbage value, which is also what the CO2 getter above passes to calcCO2.
            get { return -5; }
        }
    }
}
