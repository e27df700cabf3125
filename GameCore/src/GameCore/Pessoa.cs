/*
 * Abstract Peca subtype that adds no members of its own.
 */
namespace GameCore
{
    abstract class Pessoa : Peca
    {
        protected Pessoa()
        {
        }
    }
}
