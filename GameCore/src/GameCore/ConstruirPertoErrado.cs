/*
 * Worried-mood news item whose text comes from the string table. It stays valid only during
 * Level1's Lv1_Q2 mission, until that mission's first objective is complete.
 */
using System.Text;

namespace GameCore {
    class ConstruirPertoErrado : Noticia {
        internal ConstruirPertoErrado() {
            Humor = eHumor.Aflita;
        }

        internal override string Mensagem {
            get { return Mundo.Textos.GetString(eStrings.Not42); }
        }

        internal override bool AindaValida() {
            return (Mundo.CenarioAtual is Level1) && (Mundo.MissaoAtual is Lv1_Q2) && (!Mundo.MissaoAtual.listObjetivos[0].completou);
        }
    }
}
