namespace GameCore
{
    class Demanda_Hospitais_Alta : Noticia   
    {

        #region Virtual Methods

        internal override bool AindaValida()
        {
            // Stays valid only while FaltaSaude is above 6; at exactly 6 it expires.
            return Mundo.FaltaSaude > 6;
        }

        #endregion

    }
}
