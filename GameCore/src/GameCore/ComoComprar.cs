/*
 * A tutorial news item with a happy mood and zero duration, whose text is string Not45.
 */
using System.Text;

namespace GameCore
{
    class ComoComprar : Noticia
    {
        internal ComoComprar()
        {
            IsTutorial = true;
            Humor = eHumor.Feliz;
            SetarTutorial = true;
            Duracao = 0;
        }

        internal override string Mensagem
        {
            get
            {
                return Mundo.Textos.GetString(eStrings.Not45);
            }
        }

        internal override bool AindaValida()
        {
            // Valid only on Level1 while mission Lv1_Q4 is active and its first objective is still
            // incomplete.
            if (Mundo.CenarioAtual is Level1 && Mundo.MissaoAtual is Lv1_Q4 && !Mundo.MissaoAtual.listObjetivos[0].completou)
                return true;

            return false;
        }
    }
}
