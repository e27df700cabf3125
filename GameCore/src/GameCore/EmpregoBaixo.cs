using System;
using System.Text;

namespace GameCore {
    class EmpregoBaixo : Noticia {
        internal EmpregoBaixo() {
            Humor = eHumor.Aflita;
        }

        /// <summary>
        /// Retorna uma frase aleatória entre as opções armazenadas no StringProvider
        /// </summary>
        internal override string Mensagem {
            get { 
                // A new Random is created on every read, so reads made very close together can
                // return the same text.
                Random r = new Random();
                // The message is picked at random between Not22 and the string that follows it.
                return Mundo.Textos.GetString(eStrings.Not22 + r.Next(2)); 
            }
        }

        internal override bool AindaValida() {
            // This news stays shown only while employment is below -3.
            return Mundo.Emprego < -3;
        }
    }
}
