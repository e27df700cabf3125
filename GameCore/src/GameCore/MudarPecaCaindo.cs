/*
 * Cheerful tutorial news with a Duracao of 0 that shows Not41. It stays valid during Level1's
 * Lv1_Q2 mission until that mission's first objective is completed.
 */
namespace GameCore
{
    class MudarPecaCaindo : Noticia
    {
        internal MudarPecaCaindo()
        {
            IsTutorial = true;
            SetarTutorial = true;
            Duracao = 0;
            Humor = eHumor.Feliz;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not41); }
        }

        internal override bool AindaValida()
        {
            // The is checks fail on null, so the objective list is read only when Lv1_Q2 is
            // current.
            if (Mundo.CenarioAtual is Level1 &&
                Mundo.MissaoAtual is Lv1_Q2 &&
                Mundo.MissaoAtual.listObjetivos[0].completou == false)
                return true;
            return false;
        }
    }
}
