/*
 * Cheerful news showing Not18, valid when stress is below 2 after round 20.
 */
using System.Text;

namespace GameCore
{
class PrazerAlto : Noticia
{
    internal PrazerAlto()
    {
        Humor = eHumor.Feliz;
    }

    internal override string Mensagem { get { return Mundo.Textos.GetString(eStrings.Not18); } }

    internal override bool AindaValida()
    {
        if (Mundo.Stress < 2 && Mundo.rodada > 20)
            return true;
        return false;
    }
}
}
