/*
 * A happy tutorial news item with zero duration that shows text Not47. It stays valid only while
 * the current scenario is Level1 and the active mission is Lv1_Q5.
 */
using System.Text;

namespace GameCore
{
    internal class ComoInformacoes : Noticia
    {
        internal ComoInformacoes()
        {
            IsTutorial = true;
            SetarTutorial = true;
            Humor = eHumor.Feliz;
            Duracao = 0;
        }

        internal override string Mensagem
        {
            get
            {
                return Mundo.Textos.GetString(eStrings.Not47);
            }
        }

        internal override bool AindaValida()
        {
            return (Mundo.CenarioAtual is Level1) && (Mundo.MissaoAtual is Lv1_Q5);
        }
    }
}
