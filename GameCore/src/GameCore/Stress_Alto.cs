/*
 * News item that stays valid only while stress is above 6; a stress of exactly 6 ends it.
 */
namespace GameCore
{
    class Stress_Alto : Noticia
    {
        internal override bool AindaValida()
        {
            if (Mundo.Stress > 6)
                return true;

            return false;
        }
    }
}
