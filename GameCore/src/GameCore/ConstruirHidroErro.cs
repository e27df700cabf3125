/*
 * Distressed news item showing text Not48. It stays valid only during Level1's Lv1_Q5 mission,
 * until that mission's first objective is completed.
 */
namespace GameCore
{
    class ConstruirHidroErro : Noticia
    {
        internal ConstruirHidroErro()
        {
            Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not48); }
        }

        internal override bool AindaValida()
        {
            // The is checks fail on null, so the objective list is read only once Lv1_Q5 is
            // confirmed current.
            if (Mundo.CenarioAtual is Level1 &&
                Mundo.MissaoAtual is Lv1_Q5 &&
                Mundo.MissaoAtual.listObjetivos[0].completou == false)
                return true;
             return false;
        }
    }
}
