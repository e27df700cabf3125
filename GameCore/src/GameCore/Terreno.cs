/*
 * Describes one map tile: its type, the CO2 it absorbs each round, and the drinking water it
 * supplies. Factory methods build grass, forest, river, spring and spring-tip tiles. Forest, river
 * and spring tiles copy the current shared static values at creation. Changing AbsCO2Floresta or
 * QuantAguaPotRio later therefore affects only tiles created afterwards. IsAgua classifies terrain
 * types as water or not, and duplicaObjeto copies a tile.
 */
namespace GameCore
{
    class Terreno
    {
        /// <summary>
        /// Shared default read by CriaFloresta; not linked to tiles that already exist.
        /// </summary>
        private static double _absCO2Floresta;
        /// <summary>
        /// Shared default read by CriaRio and CriaNascente at creation time.
        /// </summary>
        private static int _quantAguaPotRio;
        private double absCO2;
        private int quantAguaPot;
        private eTipoTerreno tipo;
        /// <summary>
        /// Set only for river and spring tiles; every other tile keeps the default false.
        /// </summary>
        private bool TemAnimacao { get; set; }


        /// <summary>
        /// Quantidade de CO2 absorvida pela vegetação em cada rodada.
        /// </summary>
        internal double AbsCO2
        {
            get { return absCO2; }
            set { absCO2 = value; }
        }
        
        internal int QuantAguaPot
        {
            get { return quantAguaPot; }
            set { quantAguaPot = value; }
        }

        internal eTipoTerreno Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        internal static Terreno CriaGrama()
        {
            Terreno t = new Terreno();
            t.AbsCO2 = 0;
            t.QuantAguaPot = 0;
            t.Tipo = eTipoTerreno.Grama;
            return t;
        }

        internal static Terreno CriaFloresta()
        {
            Terreno t = new Terreno();
            // Copies the static value now, so a forest created while AbsCO2Floresta is 0.4 keeps
            // 0.4 even if the static changes later.
            t.AbsCO2 = Terreno.AbsCO2Floresta;
            t.QuantAguaPot = 0;
            t.Tipo = eTipoTerreno.Floresta;
            return t;
        }

        internal static Terreno CriaRio()
        {
            Terreno t = new Terreno();
            t.AbsCO2 = 0;
            t.QuantAguaPot = Terreno.QuantAguaPotRio;
            t.Tipo = eTipoTerreno.Rio;
            // River tiles are the only ones here, besides springs, that turn the animation flag
            // on.
            t.TemAnimacao = true;
            return t;
        }

        internal static Terreno CriaReflorestamento()
        {
            // Reforested tiles are ordinary forest tiles, with the same type and CO2 absorption.
            return CriaFloresta();
        }

        internal static bool IsAgua(eTipoTerreno tipo)
        {
            // Clean and dirty variants of river, spring, the river and spring hydro variants, and
            // spring tips all count as water; grass, forest and any other type return false.
            switch (tipo)
            {
                case eTipoTerreno.Rio:
                case eTipoTerreno.RioSujo:
                case eTipoTerreno.Nascente:
                case eTipoTerreno.NascenteSuja:
                case eTipoTerreno.Nascente_HidroZero:
                case eTipoTerreno.Nascente_HidroZeroSujo:
                case eTipoTerreno.Nascente_HidroUm:
                case eTipoTerreno.Nascente_HidroUmSujo:
                case eTipoTerreno.Nascente_HidroDois:
                case eTipoTerreno.Nascente_HidroDoisSujo:
                case eTipoTerreno.Nascente_HidroTres:
                case eTipoTerreno.Nascente_HidroTresSujo:

                case eTipoTerreno.Rio_HidroZero:
                case eTipoTerreno.Rio_HidroZeroSujo:
                case eTipoTerreno.Rio_HidroUm:
                case eTipoTerreno.Rio_HidroUmSujo:
                case eTipoTerreno.Rio_HidroDois:
                case eTipoTerreno.Rio_HidroDoisSujo:
                case eTipoTerreno.Rio_HidroTres:
                case eTipoTerreno.Rio_HidroTresSujo:

                case eTipoTerreno.PontaNascente:
                case eTipoTerreno.PontaNascenteSuja:                
                    return true;
                default:
                    return false;
            }
        }

        internal static Terreno CriaNascente()
        {
            Terreno t = new Terreno();
            t.AbsCO2 = 0;
            // A spring supplies twice the river amount: with QuantAguaPotRio at 10, a spring gets
            // 20.
            t.QuantAguaPot = Terreno.QuantAguaPotRio * 2;
            t.Tipo = eTipoTerreno.Nascente;
            t.TemAnimacao = true;
            return t;
        }
        internal static Terreno CriaPontaNascente()
        {
            Terreno t = new Terreno();
            t.AbsCO2 = 0;
            // Counts as water in IsAgua but supplies no drinking water itself.
            t.QuantAguaPot = 0;
            t.Tipo = eTipoTerreno.PontaNascente;
            return t;
        }


        /// <summary>
        /// Quantidade de Água potável que nasce nas nascentes e quantidade que cada rio adiciona.
        /// </summary>
        internal static int QuantAguaPotRio
        {
            get { return _quantAguaPotRio; }
            set { _quantAguaPotRio = value; }
        }

        /// <summary>
        /// Quantidade de CO2 absorvida por cada terreno de floresta em cada rodada.
        /// </summary>
        internal static double AbsCO2Floresta
        {
            get { return _absCO2Floresta; }
            set { _absCO2Floresta = value; }
        }



        internal Terreno duplicaObjeto()
        {
            // A shallow copy is enough because every instance field is a value type, so the copy
            // shares nothing with the original.
            return (Terreno)this.MemberwiseClone();
        }
    }
}
