/*
 * Keeps one animation per hydro tile in the inherited dictionary, keyed by x*100+y. TxHidro must
 * be set before AdicionarAnimacao runs, because the texture is picked by the building's level.
 */
using PeldaDor.Animacao;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using GameCore;
namespace CityRain
{
    class AnimacaoRioSujo : AnimationPool
    {
        // Propriedades 
        Texture2D[] _txHidro;
        internal Texture2D[] TxHidro
        {
            set { _txHidro = value; }
            get { return _txHidro; }
        }

        internal override void AdicionarAnimacao(int x, int y)
        {
            //Se o objeto nao eh de tipo hidro, retorna-se o invalido

            Construcao con = Mundo.GetConstr(x, y);

            if (!(con is Hidro))
                return;

            int idx = GetIndexAnimacao(x,y);

            if (Animacoes.ContainsKey(idx))
                return;

            //Caso contrario, cria
            AnimacaoFixa anim = new AnimacaoFixa(3, 1, 200, TxHidro[con.Nivel - 1]);
            // A level-1 building uses TxHidro[0] and a level-2 building uses TxHidro[1]. A repeat
            // call for the same tile keeps the first animation.
            Animacoes.Add(idx, anim);
        }
    }
}
