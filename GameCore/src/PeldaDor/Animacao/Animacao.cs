using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PeldaDor.Animacao
{
   /// <summary>
   /// Implementação básica de uma Animacao atraves de varios Frames em um unico sprite.
   /// </summary>
   public class Animacao : IAnimacao
   {

        Frame[] Frames;
        int Index;
        TimeSpan TempoPassado;
        Texture2D _textura;
       /// <summary>
       /// Cria a animacao.
       /// </summary>
       /// <param name="frames">Array de Frames.</param>
       /// <param name="textura">Textura da Animacao.</param>
       internal Animacao(Frame[] frames, Texture2D textura)
       {
           this.Frames = frames;
           this._textura = textura;
       }


        /// <summary>
       /// Zera a Animacao.
       /// </summary>
       public void Zerar()
       {
           // Only the frame index is reset; the leftover elapsed time stays.
           Index = 0;
       }
       /// <summary>
       /// Atualiza Animacao.
       /// </summary>
       /// <param name="intervalo"></param>
       public void UpdateAnimacao(TimeSpan intervalo)
       {
           TempoPassado = TempoPassado.Add(intervalo);
           // Can skip several frames in a single update; a zero-length frame here would loop
           // forever.
           while (Frames[Index].TempoFrame <= TempoPassado)
           {
               // Keeps the leftover time so frame timing does not drift: with 100ms frames, 250ms
               // moves two frames and keeps 50ms.
               TempoPassado = TempoPassado.Subtract(Frames[Index].TempoFrame);               
               // Wraps around to the first frame, so the animation loops.
               if (++Index == Frames.Length)
               {
                   Index = 0;
               }
            }
        }


       Frame FrameAtual
       {
           get { return Frames[Index]; }
       }

       public Rectangle RectAtual()
       {
           return new Rectangle((int)FrameAtual.Posicao.X, (int)FrameAtual.Posicao.Y, (int)FrameAtual.Tamanho.X, (int)FrameAtual.Tamanho.Y);
       }
       /// <summary>
       /// Textura da animação.
       /// </summary>
       public Texture2D Textura { get { return _textura; } set { _textura = value; } }
    }
}
