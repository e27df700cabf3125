/*
 * Blinking-mood news item whose text comes from the string table, valid after round 30 while
 * FaltaSaude is below 1.
 */
using System.Text;

namespace GameCore {
    class SaudeAlta : Noticia {
        internal SaudeAlta() {
            Humor = eHumor.Pisca;
        }

        internal override string Mensagem {
            get { return Mundo.Textos.GetString(eStrings.Not18); }
        }

        internal override bool AindaValida() {
            return (Mundo.FaltaSaude < 1) && (Mundo.rodada > 30);
        }
    }
}
