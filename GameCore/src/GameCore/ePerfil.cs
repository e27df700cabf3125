/*
 * Seven profile kinds valued 0 to 6; TOTAL equals 7, their count.
 */
namespace GameCore
{
    internal enum ePerfil
    {
        Agressive, Professor, Worker, Doctor, Guard, Novice, Green,
        TOTAL
    }
}
