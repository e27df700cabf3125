/*
 * Shows the first how-to-play page as a single texture. The constructor loads it through the
 * localized sprite path and centres it on screen, and OnDraw draws it at that precomputed
 * position.
 */
using GameCore;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CityRain
{
    class HowToPlay_Pagina1 : TelaCityRain
    {
        Vector2 PosConteudo;
        Texture2D TxConteudo;

        internal HowToPlay_Pagina1(CityRain game)
            : base(game)
        {
            TxConteudo = Content.Load<Texture2D>(Mundo.Textos.GetSprite("HowToPlay\\tela1"));
            PosConteudo = new Vector2(CityRain.CentralizaSpriteEmX(TxConteudo.Width), CityRain.CentralizaSpriteEmY(TxConteudo.Height));
        }

        protected override void OnDraw()
        {
            SprBatch.Draw(TxConteudo, Vp.Trans(PosConteudo), Color.White);
        }
    }
}
