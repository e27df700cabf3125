/*
 * Base class for special buildings, which change shared Mundo state as they land and are
 * destroyed. In aoCair a building adds its runtime type to Mundo.listaEspeciais, raises
 * NivelPopularidade and adds its rounded custo to score. In aoDestruir it removes that type,
 * lowers popularity and subtracts twice the rounded custo. Static switches keyed by
 * eConstrEspeciais give each kind its localized name, description, feature text, runtime Type,
 * price and a new instance, so a kind added to one switch must be added to all of them. Each
 * instance's EnumEsp selects the text shown by ToString and TextoIlust.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GameCore
{
    internal abstract class Especiais : Construcao
    {
        /// <summary>
        /// Set by each subclass constructor and rounded to an int before it touches the score, so
        /// Math.Round's default banker's rounding applies: a custo of 2.5 counts as 2 and 3.5
        /// counts as 4.
        /// </summary>
        protected double custo;
        /// <summary>
        /// Backing field for EnumEsp, which selects this building's entry in the static lookups
        /// below.
        /// </summary>
        eConstrEspeciais enumEsp;

        /// <summary>
        /// Undoes the list and popularity changes made by aoCair, then calls the base handler last.
        /// </summary>
        internal override void aoDestruir()
        {
            // Removes the entry aoCair added with the same GetType() value, so the runtime type
            // must not change between the two calls.
            Mundo.listaEspeciais.Remove(this.GetType());
            Mundo.NivelPopularidade--;
            // The cast binds to Math.Round(custo) before the doubling, so a custo of 1200 takes
            // 2400 off the score, twice the 1200 that aoCair added.
            Mundo.score -= (int) Math.Round (custo) * 2;
            base.aoDestruir();
        }

        /// <summary>
        /// Updates the shared Mundo counters before running the base landing logic.
        /// </summary>
        internal override void aoCair()
        {
            // Records the concrete subclass type rather than Especiais, which matches what
            // TipoPecaEspecial returns for the same kind.
            Mundo.listaEspeciais.Add(this.GetType());
            Mundo.NivelPopularidade++;
            Mundo.score += (int)Math.Round(custo);
            base.aoCair();
        }

        /// <summary>
        /// Adds p's runtime type only when l is empty. A list that already has entries is left
        /// unchanged, so one call adds at most one entry. p is taken by ref but is never
        /// reassigned.
        /// </summary>
        internal static void mudarPecaAtual(ref Peca p, ref List<Type> l)
        {
            if (l.Count == 0)
            {
                l.Add(p.GetType());//adcionando essa peça como existente
            }
        }

        /// <summary>
        /// Has the same body as mudarPecaAtual: p's type is appended only to an empty list.
        /// </summary>
        internal static void mudarPecaAtualCont(ref Peca p, ref List<Type> l)
        {
            if (l.Count == 0)
            {
                l.Add(p.GetType());//adcionando essa peça como existente
            }
        }

        /// <summary>
        /// Maps a kind to its localized display name through Mundo.Textos. Any value without a case
        /// returns an empty string rather than throwing.
        /// </summary>
        internal static string NomePecaEspecial(eConstrEspeciais c)
        {
            switch (c)
            {
                case eConstrEspeciais.Bombeiros:
                    return Mundo.Textos.GetString(eStrings.NameFireFighters);
                case eConstrEspeciais.Recicladora:
                    return Mundo.Textos.GetString(eStrings.NameRecycling);
                case eConstrEspeciais.BancoFederal:
                    return Mundo.Textos.GetString(eStrings.NameBank);
                case eConstrEspeciais.TratamentoDeEsgoto:
                    return Mundo.Textos.GetString(eStrings.NameWaterTreat);
                case eConstrEspeciais.ONG:
                    return Mundo.Textos.GetString(eStrings.NameNGO);
                case eConstrEspeciais.ReservaAmbiental:
                    return Mundo.Textos.GetString(eStrings.NameEnvReserve);
                case eConstrEspeciais.Metro:
                    return Mundo.Textos.GetString(eStrings.NameSubway);
                case eConstrEspeciais.GreenRoaf:
                    return Mundo.Textos.GetString(eStrings.NameGreenRoof);
                case eConstrEspeciais.FabricaDeFiltros:
                    return Mundo.Textos.GetString(eStrings.NameFilterFactory);
                case eConstrEspeciais.BioDiesel:
                    return Mundo.Textos.GetString(eStrings.NameBioFuel);
                case eConstrEspeciais.ArvoreDaVida:
                    return Mundo.Textos.GetString(eStrings.NameTree);
                case eConstrEspeciais.Safari:
                    return Mundo.Textos.GetString(eStrings.NameSafari);
                case eConstrEspeciais.GuardaFlorestal:
                    return Mundo.Textos.GetString(eStrings.NameEnvPolice);
                case eConstrEspeciais.JardimBotanico:
                    return Mundo.Textos.GetString(eStrings.NameGarden);
                case eConstrEspeciais.CentroEstatistica:
                    return Mundo.Textos.GetString(eStrings.NameStatCenter);
                case eConstrEspeciais.CentroEngenharia:
                    return Mundo.Textos.GetString(eStrings.NameEngCenter);
                case eConstrEspeciais.CentroUrbanismo:
                    return Mundo.Textos.GetString(eStrings.NameUrbCenter);
                case eConstrEspeciais.Estatua:
                    return Mundo.Textos.GetString(eStrings.NameStatue);
                case eConstrEspeciais.CentroBurocratico:
                    return Mundo.Textos.GetString(eStrings.NameBurCenter);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a kind to its localized description and follows the same case order as
        /// NomePecaEspecial. Unmatched values return an empty string. The TextoIlust getter uses
        /// this method.
        /// </summary>
        internal static string DescrPecaEspecial(eConstrEspeciais c)
        {
            switch (c)
            {
                case eConstrEspeciais.Bombeiros:
                    return Mundo.Textos.GetString(eStrings.DescFireFighters);
                case eConstrEspeciais.Recicladora:
                    return Mundo.Textos.GetString(eStrings.DescRecycling);
                case eConstrEspeciais.BancoFederal:
                    return Mundo.Textos.GetString(eStrings.DescBank);
                case eConstrEspeciais.TratamentoDeEsgoto:
                    return Mundo.Textos.GetString(eStrings.DescWaterTreat);
                case eConstrEspeciais.ONG:
                    return Mundo.Textos.GetString(eStrings.DescNGO);
                case eConstrEspeciais.ReservaAmbiental:
                    return Mundo.Textos.GetString(eStrings.DescEnvReserve);
                case eConstrEspeciais.Metro:
                    return Mundo.Textos.GetString(eStrings.DescSubway);
                case eConstrEspeciais.GreenRoaf:
                    return Mundo.Textos.GetString(eStrings.DescGreenRoof);
                case eConstrEspeciais.FabricaDeFiltros:
                    return Mundo.Textos.GetString(eStrings.DescFilterFactory);
                case eConstrEspeciais.BioDiesel:
                    return Mundo.Textos.GetString(eStrings.DescBioFuel);
                case eConstrEspeciais.ArvoreDaVida:
                    return Mundo.Textos.GetString(eStrings.DescTree);
                case eConstrEspeciais.Safari:
                    return Mundo.Textos.GetString(eStrings.DescSafari);
                case eConstrEspeciais.GuardaFlorestal:
                    return Mundo.Textos.GetString(eStrings.DescEnvPolice);
                case eConstrEspeciais.JardimBotanico:
                    return Mundo.Textos.GetString(eStrings.DescGarden);
                case eConstrEspeciais.CentroEstatistica:
                    return Mundo.Textos.GetString(eStrings.DescStatCenter);
                case eConstrEspeciais.CentroEngenharia:
                    return Mundo.Textos.GetString(eStrings.DescEngCenter);
                case eConstrEspeciais.CentroUrbanismo:
                    return Mundo.Textos.GetString(eStrings.DescUrbCenter);
                case eConstrEspeciais.Estatua:
                    return Mundo.Textos.GetString(eStrings.DescStatue);
                case eConstrEspeciais.CentroBurocratico:
                    return Mundo.Textos.GetString(eStrings.DescBurCenter);
                default:
                    return "";
            }
        }

        private static string FormatSpecialFeatures(string feature)
        {
            return feature;
        }

        /// <summary>
        /// Prefixes a three-space indent and an asterisk, so "x" becomes "   * x".
        /// </summary>
        private static string FormatSpecialFeaturesMarked(string feature)
        {
            return "   * " + feature;
        }

        /// <summary>
        /// Puts a bullet on the first text and joins the second with a single space. Callers append
        /// "\n" to the first text, so "A\n" and "B" give "   * A\n B", a bulleted line followed by
        /// an unbulleted line with a one-space indent.
        /// </summary>
        private static string FormatSpecialFeatures(string feature, string featureCont)
        {
            return FormatSpecialFeaturesMarked(feature) + " " + FormatSpecialFeatures(featureCont);
        }

        /// <summary>
        /// Puts a bullet on each of two texts and joins them with a newline, so "A" and "B" give "
        /// * A\n   * B".
        /// </summary>
        private static string FormatSpecialFeaturesMarked(string feature1, string feature2)
        {
            return FormatSpecialFeaturesMarked(feature1) + "\n" + FormatSpecialFeaturesMarked(feature2);
        }

        /// <summary>
        /// Builds the bulleted feature text for a kind. Single-feature kinds get one bullet. Kinds
        /// with two feature strings get a bullet plus an indented continuation line. Safari,
        /// GuardaFlorestal and JardimBotanico get a second bullet built from their Req string.
        /// </summary>
        internal static string FuncPecaEspecial(eConstrEspeciais c)
        {
            switch (c)
            {
                case eConstrEspeciais.Bombeiros:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatFireFighters1));
                case eConstrEspeciais.Recicladora:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatRecycling));
                case eConstrEspeciais.BancoFederal:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatBank));
                case eConstrEspeciais.TratamentoDeEsgoto:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatWaterTreat));
                case eConstrEspeciais.ONG:
                    return FormatSpecialFeatures(Mundo.Textos.GetString(eStrings.FeatNGO1) + "\n", Mundo.Textos.GetString(eStrings.FeatNGO2));
                case eConstrEspeciais.ReservaAmbiental:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatEnvReserve));
                case eConstrEspeciais.Metro:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatSubway));
                case eConstrEspeciais.GreenRoaf:
                    return FormatSpecialFeatures(Mundo.Textos.GetString(eStrings.FeatGreenRoof1) + "\n", Mundo.Textos.GetString(eStrings.FeatGreenRoof2));
                case eConstrEspeciais.FabricaDeFiltros:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatFilterFac));
                case eConstrEspeciais.BioDiesel:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatBioFuel));
                case eConstrEspeciais.ArvoreDaVida:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatTree));
                case eConstrEspeciais.Safari:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatSafari), Mundo.Textos.GetString(eStrings.ReqSafari));
                case eConstrEspeciais.GuardaFlorestal:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatEnvPolice), Mundo.Textos.GetString(eStrings.ReqEnvPolice));
                case eConstrEspeciais.JardimBotanico:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatGarden), Mundo.Textos.GetString(eStrings.ReqGarden));
                case eConstrEspeciais.CentroEstatistica:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatStatCenter));
                case eConstrEspeciais.CentroEngenharia:
                    return FormatSpecialFeatures(Mundo.Textos.GetString(eStrings.FeatEngCenter1) + "\n", Mundo.Textos.GetString(eStrings.FeatEngCenter2));
                case eConstrEspeciais.CentroUrbanismo:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatUrbCenter));
                case eConstrEspeciais.Estatua:
                    return FormatSpecialFeatures(Mundo.Textos.GetString(eStrings.FeatStatue1) + "\n", Mundo.Textos.GetString(eStrings.FeatStatue2));
                case eConstrEspeciais.CentroBurocratico:
                    return FormatSpecialFeaturesMarked(Mundo.Textos.GetString(eStrings.FeatBurCenter));
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the concrete class for each kind, matching the class gerarPecaEspecial
        /// instantiates, so the result compares equal to the GetType() value that aoCair stores.
        /// Some class names differ from their enum names: Recicladora maps to Cooperativa and
        /// ReservaAmbiental maps to Reflorestar. Unmatched values return null.
        /// </summary>
        internal static Type TipoPecaEspecial(eConstrEspeciais c)
        {
            switch (c)
            {
                case eConstrEspeciais.Bombeiros:
                    return typeof(Bombeiros);
                case eConstrEspeciais.Recicladora:
                    return typeof(Cooperativa);
                case eConstrEspeciais.BancoFederal:
                    return typeof(BancoFederal);
                case eConstrEspeciais.TratamentoDeEsgoto:
                    return typeof(TratamentoEsgoto);
                case eConstrEspeciais.ONG:
                    return typeof(ONG);
                case eConstrEspeciais.ReservaAmbiental:
                    return typeof(Reflorestar);
                case eConstrEspeciais.Metro:
                    return typeof(Metro);
                case eConstrEspeciais.GreenRoaf:
                    return typeof(GreenRoaf);
                case eConstrEspeciais.FabricaDeFiltros:
                    return typeof(FabricaFiltro);
                case eConstrEspeciais.BioDiesel:
                    return typeof(BioDiesel);
                case eConstrEspeciais.ArvoreDaVida:
                    return typeof(ArvoreVida);
                case eConstrEspeciais.Safari:
                    return typeof(Safari);
                case eConstrEspeciais.GuardaFlorestal:
                    return typeof(GuardaFlorestal);
                case eConstrEspeciais.JardimBotanico:
                    return typeof(JardimBotanico);
                case eConstrEspeciais.CentroEstatistica:
                    return typeof(CentroEstatistica);
                case eConstrEspeciais.CentroEngenharia:
                    return typeof(CentroEngenharia);
                case eConstrEspeciais.CentroUrbanismo:
                    return typeof(CentroUrbanismo);
                case eConstrEspeciais.Estatua:
                    return typeof(Estatua);
                case eConstrEspeciais.CentroBurocratico:
                    return typeof(CentroBurocratico);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fixed price for each kind, kept apart from the custo field that subclasses set. Safari,
        /// for example, is priced at 1000 here, while its constructor sets custo to 1200. Unmatched
        /// values return 0.
        /// </summary>
        internal static int precoPecaEspecial(eConstrEspeciais c)
        {
            switch (c)
            {
                case eConstrEspeciais.Bombeiros:
                    return 200;
                case eConstrEspeciais.Recicladora:
                    return 500;
                case eConstrEspeciais.GuardaFlorestal:
                    return 600;
                case eConstrEspeciais.ReservaAmbiental:
                    return 700;
                case eConstrEspeciais.TratamentoDeEsgoto:
                    return 800;
                case eConstrEspeciais.BancoFederal:
                    return 800;
                case eConstrEspeciais.ONG:
                    return 450;
                case eConstrEspeciais.BioDiesel:
                    return 200;
                case eConstrEspeciais.JardimBotanico:
                    return 1000;
                case eConstrEspeciais.Safari:
                    return 1000;
                case eConstrEspeciais.FabricaDeFiltros:
                    return 1500;
                case eConstrEspeciais.GreenRoaf:
                    return 750;
                case eConstrEspeciais.CentroEstatistica:
                    return 2500;
                case eConstrEspeciais.CentroEngenharia:
                    return 2500;
                case eConstrEspeciais.CentroUrbanismo:
                    return 2500;
                case eConstrEspeciais.Metro:
                    return 1500;
                case eConstrEspeciais.ArvoreDaVida:
                    return 3000;
                case eConstrEspeciais.Estatua:
                    return 1;
                case eConstrEspeciais.CentroBurocratico:
                    return 2500;
                default:
                    return 0;
            }
        }



        /// <summary>
        /// Creates a new building of the given kind, or null for an unmatched value. Most kinds
        /// only need their constructor. JardimBotanico also needs its companion pieces attached
        /// before it is returned.
        /// </summary>
        internal static Especiais gerarPecaEspecial(eConstrEspeciais c)
        {
            switch (c)
            {
                case eConstrEspeciais.Bombeiros:
                    return new Bombeiros();
                case eConstrEspeciais.Recicladora:
                    return new Cooperativa();
                case eConstrEspeciais.BancoFederal:
                    return new BancoFederal();
                case eConstrEspeciais.TratamentoDeEsgoto:
                    return new TratamentoEsgoto();
                case eConstrEspeciais.ONG:
                    return new ONG();
                case eConstrEspeciais.ReservaAmbiental:
                    return new Reflorestar();
                case eConstrEspeciais.Metro:
                    return new Metro();
                case eConstrEspeciais.GreenRoaf:
                    return new GreenRoaf();
                case eConstrEspeciais.FabricaDeFiltros:
                    return new FabricaFiltro();
                case eConstrEspeciais.BioDiesel:
                    return new BioDiesel();
                case eConstrEspeciais.ArvoreDaVida:
                    return new ArvoreVida();
                case eConstrEspeciais.Safari:
                    return new Safari();
                case eConstrEspeciais.GuardaFlorestal:
                    return new GuardaFlorestal();
                case eConstrEspeciais.JardimBotanico:
                    // The four companion pieces go into listJardimAux in a fixed order, and the
                    // index-based ModX/ModY assignments below depend on that order.
                    JardimBotanico Jardim = new JardimBotanico();
                    Jardim.listJardimAux.Add(new JardimBotanico_1());
                    Jardim.listJardimAux.Add(new JardimBotanico_2());
                    Jardim.listJardimAux.Add(new JardimBotanico_3());
                    Jardim.listJardimAux.Add(new JardimBotanico_4());
                    // The pieces receive ModX/ModY pairs of (0,1), (0,-1), (1,0) and (-1,0), one
                    // unit step in each direction along the two axes.
                    Jardim.listJardimAux[0].ModX = 0;
                    Jardim.listJardimAux[0].ModY = 1;
                    Jardim.listJardimAux[1].ModX = 0;
                    Jardim.listJardimAux[1].ModY = -1;
                    Jardim.listJardimAux[2].ModX = 1;
                    Jardim.listJardimAux[2].ModY = 0;
                    Jardim.listJardimAux[3].ModX = -1;
                    Jardim.listJardimAux[3].ModY = 0;
                    return Jardim;
                case eConstrEspeciais.CentroEstatistica:
                    return new CentroEstatistica();
                case eConstrEspeciais.CentroEngenharia:
                    return new CentroEngenharia();
                case eConstrEspeciais.CentroUrbanismo:
                    return new CentroUrbanismo();
                case eConstrEspeciais.Estatua:
                    return new Estatua();
                case eConstrEspeciais.CentroBurocratico:
                    return new CentroBurocratico();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Set by subclass constructors, such as Safari's, so that ToString and TextoIlust resolve
        /// to that kind's texts.
        /// </summary>
        internal eConstrEspeciais EnumEsp
        {
            get { return enumEsp; }
            set { enumEsp = value; }
        }
        /// <summary>
        /// The getter ignores any stored text and always returns the description for EnumEsp. The
        /// setter still forwards to the base property, so text assigned in a constructor is stored
        /// but not returned here.
        /// </summary>
        internal override string TextoIlust
        {
            get
            {
                return DescrPecaEspecial(EnumEsp);
            }
            set
            {
                base.TextoIlust = value;
            }
        }

        /// <summary>
        /// Returns the localized name for EnumEsp, or an empty string if the kind has no case in
        /// NomePecaEspecial.
        /// </summary>
        public override string ToString()
        {
            return NomePecaEspecial(EnumEsp);
        }
    }
}
