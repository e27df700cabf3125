/*
 * A tutorial news item with zero duration and a happy mood. It stays valid only during the first
 * level's first mission, until that mission's first objective is done.
 */
using System.Text;

namespace GameCore
{
    class ConstruirX : Noticia
    {
        internal ConstruirX()
        {
            IsTutorial = true;
            SetarTutorial = true;
            Duracao = 0;
            Humor = eHumor.Feliz;
        }
        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not39); }
        }

        internal override bool AindaValida()
        {
            // All three conditions must hold. Moving to another scenario or mission, or completing
            // objective 0, ends validity.
            return (Mundo.CenarioAtual is Level1) && (Mundo.MissaoAtual is Lv1_Q1) && !Mundo.MissaoAtual.listObjetivos[0].completou;
        }
    }
}
