/*
 * Results of a terrain compatibility check; Compativel is 0, the enum's default value.
 */
namespace GameCore
{
    internal enum eCompTerra
    {
        Compativel,
        DestroiTerreno,
        DestroiConstrucao
    }    
}
