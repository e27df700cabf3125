/*
 * Defines the one-tile filter factory. When placed, it registers itself in the world's
 * FabricaFiltros slot, and it clears that slot when destroyed. Each call to filtros sweeps a
 * square around the factory and marks every Industria inside as having a filter. The radius grows
 * by one per call, so coverage widens step by step up to a fixed limit. Its metrics cost one unit
 * of energy and one of revenue, and give one job.
 */
namespace GameCore
{
    class FabricaFiltro : Especiais
    {
        /// <summary>
        /// Sweep radius, starting at 0 and grown by one on each filtros call.
        /// </summary>
        int raio;
        internal FabricaFiltro()
        {
            tamY = tamX = nivel = 1;
            MaxNivel = 1;
            custo = 0;

            TextoIlust = "Produces filters that can reduce the pollution emited by factories chimneys.";
            EnumEsp = eConstrEspeciais.FabricaDeFiltros;
        }
        
        public override string ToString()
        {
            return Especiais.NomePecaEspecial(eConstrEspeciais.FabricaDeFiltros);
        }

        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo); }
        }
        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }
        internal override Construcao novaInstancia()
        {
            return new FabricaFiltro();
        }
        internal override void aoCair()
        {
            // Registered before the base landing logic runs, so that logic already sees this
            // factory in the world.
            Mundo.FabricaFiltros = this;
            base.aoCair();
        }
        internal override void aoDestruir()
        {
            // Cleared before the base destruction logic, so the world no longer refers to this
            // factory once it is removed.
            Mundo.FabricaFiltros = null;
            base.aoDestruir();
        }

        #region Métricas para o jogo
        /// <summary>
        /// Número de empregos gerado pela construção.
        /// </summary>
        internal override int Emprego
        {
            get { return 1; }
        }
        /// <summary>
        /// Energia que a construção precisa e fornece para o jogo.
        /// </summary>
        internal override int Energia
        {
            get { return -1; }
        }
        /// <summary>
        /// Estress gerado pela construção à população.
        /// </summary>
        internal override int Extress
        {
            get { return 0; }
        }
        /// <summary>
        /// Faturamento do dinheiro da construção.
        /// </summary>
        internal override int Faturamento
        {
            get { return -1; }
        }
        /// <summary>
        /// Geração de lixo na construção.
        /// </summary>
        internal override int Lixo
        {
            get { return 0; }
        }
        #endregion

        /// <summary>
        /// Marks industries within a square of side 2*raio+1 centred on the factory. The first call
        /// covers only the factory's own tile. With raio 2, the call covers a 5x5 square.
        /// </summary>
        internal void filtros()
        {
            // The last sweep runs with raio 11, covering 23x23 tiles. After that raio is 12 and
            // later calls do nothing.
            if (raio > 11) return;
            for (int x = -raio; x <= raio; x++)
            {
                for (int y = -raio; y <= raio; y++)
                {
                    // posValida guards the map edges, so squares that overhang the map are
                    // clipped.
                    if (Mundo.posValida(PosX + x, PosY + y) && Mundo.GetConstr(PosX + x, PosY + y) is Industria)
                    {
                        (Mundo.GetConstr(PosX + x, PosY + y) as Industria).TemFiltro = true;
                    }
                }
            }
            // Grows only after a full sweep, so each call covers a ring wider than the previous
            // one.
            raio++;
        }

    }
}
