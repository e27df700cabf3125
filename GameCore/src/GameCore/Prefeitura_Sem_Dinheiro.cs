/*
 * News item that stays valid only while cash is below zero; a balance of exactly zero ends it.
 */
namespace GameCore
{
    class Prefeitura_Sem_Dinheiro : Noticia
    {
        internal override bool AindaValida()
        {
            return Mundo.Caixa < 0;
        }
    }
}
