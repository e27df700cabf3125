using System;

namespace GameCore
{
    /// <summary>
    /// News shown while the health shortage is above 6. Its text is chosen at random from three
    /// entries starting at Not11.
    /// </summary>
    class SaudeBaixa : Noticia   
    {
        internal SaudeBaixa()
        {
            this.Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get
            {
                Random r = new Random();
                // This depends on Not11, Not11+1 and Not11+2 being consecutive values in eStrings.
                return Mundo.Textos.GetString((eStrings)((int)eStrings.Not11 + r.Next(3)));
            }
        }

        #region Virtual Methods

        internal override bool AindaValida()
        {
            // Stays valid only while FaltaSaude is above 6; at exactly 6 it expires.
            return Mundo.FaltaSaude > 6;
        }

        #endregion

    }
}
