/*
 * News item with Aflita humor whose validity is exactly the base Noticia check.
 */
using GameCore;

namespace GameCore
{
    class ConstrLonge : Noticia
    {

        internal ConstrLonge()
        {

            Humor = eHumor.Aflita;

        }

        internal override bool AindaValida()
        {
            return base.AindaValida();
        }
    }
}
