/*
 * A tutorial news item with a happy mood and zero duration whose text is string Not43. AindaValida
 * keeps it valid only while the scenario is Level1, the mission is Lv1_Q3 and that mission's first
 * objective is still open.
 */
using System.Text;

namespace GameCore
{
    internal class AumentarNivel : Noticia
    {
        internal AumentarNivel()
        {
            IsTutorial = true;
            SetarTutorial = true;
            Humor = eHumor.Feliz;
            Duracao = 0;
        }


        #region Noticia Members

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not43); }
        }


        internal override bool AindaValida()
        {
            if (Mundo.CenarioAtual is Level1 &&
                Mundo.MissaoAtual is Lv1_Q3 &&
                !Mundo.MissaoAtual.listObjetivos[0].completou)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
