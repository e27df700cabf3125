/*
 * Shows the second "how to play" page as one texture. The texture is centred on the screen, pushed
 * 35 pixels down and shifted by the viewport offset when drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using GameCore;

namespace CityRain
{
    class HowToPlay_Pagina2 : TelaCityRain
    {
        private Vector2 PosConteudo;
        private Texture2D TxConteudo;

        internal HowToPlay_Pagina2(CityRain game):base(game)
        {
            TxConteudo = Content.Load<Texture2D>(Mundo.Textos.GetSprite(@"HowToPlay\tela2"));        
            // The page is centred on both axes, then moved 35 pixels down.
            PosConteudo = new Vector2(CityRain.CentralizaSpriteEmX(TxConteudo.Width), CityRain.CentralizaSpriteEmY(TxConteudo.Height) + 35);
        }
        protected override void OnDraw()
        {            
            // No Begin or End is called here, so this runs only inside a SpriteBatch Begin/End
            // pair that is already open.
            SprBatch.Draw(TxConteudo, Vp.Trans(PosConteudo), Color.White);
        }
               
    }
}
