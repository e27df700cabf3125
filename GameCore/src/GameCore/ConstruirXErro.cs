/*
 * Distressed news item showing text Not40. It stays valid only during Level1's Lv1_Q1 mission,
 * until that mission's first objective is completed.
 */
namespace GameCore
{
    class ConstruirXErro : Noticia
    {
        internal ConstruirXErro()
        {
            Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not40); }
        }

        internal override bool AindaValida()
        {
            // The is checks fail on null, so the objective list is read only once Lv1_Q1 is
            // confirmed current.
            if (Mundo.CenarioAtual is Level1 &&
                Mundo.MissaoAtual is Lv1_Q1 && 
                Mundo.MissaoAtual.listObjetivos[0].completou == false)
                return true;
            return false;
        }
    }
}
