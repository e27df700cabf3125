/*
 * A news item that stays valid only while Mundo.ultFatur is negative and at least one Eolica or
 * Solar construction exists on the map.
 */
using System.Text;

namespace GameCore
{
    /// <summary>
    /// A construção por energia alternativa está cara demais
    /// </summary>
    internal class ConstrEnergeticaCara : Noticia
    {
        internal ConstrEnergeticaCara() { Humor = eHumor.Aflita; }

        internal override string Mensagem
        { get{ return Mundo.Textos.GetString(eStrings.Not01); } }

        internal override bool AindaValida()
        {
            bool res = false;

            // The loops stop at the first match because !res appears in both loop conditions. An
            // empty grid leaves res false.
            for (int i = 0; !res && i < Mundo.LimiteX; i++)
                for (int j = 0; !res && j < Mundo.LimiteY; j++)
                    res = Mundo.GetConstr(i, j) is Eolica || Mundo.GetConstr(i, j) is Solar;

            return Mundo.ultFatur < 0 ? res : false;
        }
    }
}
