/*
 * News item that remains valid only while CO2 exceeds 300.
 */
namespace GameCore
{
    class Ar_Poluido : Noticia
    {
        #region Virtual Methods

        internal override bool AindaValida()
        {
            return Mundo.CO2 > 300;
        }

        #endregion 

    }
}
