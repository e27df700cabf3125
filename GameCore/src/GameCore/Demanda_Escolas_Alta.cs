/*
 * A news item that stays valid while school demand is above 6.
 */
namespace GameCore
{
    class Demanda_Escolas_Alta : Noticia
    {
        internal override bool AindaValida()
        {
            // Strict comparison: a demand of 7 or more keeps the item valid, and 6 does not.
            return Mundo.DemEscolas > 6;
        }
    }
}
