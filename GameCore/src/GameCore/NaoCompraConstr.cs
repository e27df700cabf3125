/*
 * Cheerful news showing Not05. It is valid after round 15 when the city holds more than 500 cash,
 * has built no special building and has at least one unlocked.
 */
using System.Text;

namespace GameCore
{
    class NaoCompraConstr : Noticia
    {
        const int N_RODADAS = 15;
        internal NaoCompraConstr()
        {
            Humor = eHumor.Feliz;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not05); }
        }

        internal override bool AindaValida()
        {
            // The bounds are strict: round 16 with 501 cash qualifies, but round 15 or exactly 500
            // does not.
            if (Mundo.rodada > N_RODADAS && Mundo.Caixa > 500 && Mundo.listaEspeciais.Count == 0 &&
                Mundo.EspeciaisDestravadas.Count > 0)
                return true;
            return false;
        }
    }
}
