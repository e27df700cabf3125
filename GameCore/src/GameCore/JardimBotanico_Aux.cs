namespace GameCore
{
    /// <summary>
    /// Helper tile of the botanical garden: the four cells around the main JardimBotanico. It is
    /// not an Especiais, so landing does not count the garden again; all its figures are zero
    /// because the garden's effect is counted once, on JardimBotanico.
    /// </summary>
    internal abstract class JardimBotanico_Aux : Construcao
    {
        internal JardimBotanico_Aux()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            TextoIlust = Especiais.DescrPecaEspecial(eConstrEspeciais.JardimBotanico);
        }

        public override string ToString()
        {
            return Especiais.NomePecaEspecial(eConstrEspeciais.JardimBotanico);
        }

        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo); }
        }

        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }

        internal override int Lixo
        {
            get { return 0; }
        }

        internal override eCompTerra compativelTerra(Terreno terra)
        {
            // Same rule as JardimBotanico: forest and grass both accept it.
            if (terra.Tipo == eTipoTerreno.Floresta || terra.Tipo == eTipoTerreno.Grama)
                return eCompTerra.Compativel;
            return base.compativelTerra(terra);
        }
    }

    // One type per helper cell, so each has its own texture.
    internal class JardimBotanico_1 : JardimBotanico_Aux
    {
    }

    internal class JardimBotanico_2 : JardimBotanico_Aux
    {
    }

    internal class JardimBotanico_3 : JardimBotanico_Aux
    {
    }

    internal class JardimBotanico_4 : JardimBotanico_Aux
    {
    }
}
