/*
 * Frames pair a position and size with a display time, and an animation advances by elapsed time,
 * reports its current rectangle and can be reset.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PeldaDor.Animacao
{
    public struct Frame
	{
        internal Vector2 Posicao;
        internal Vector2 Tamanho;
        internal TimeSpan TempoFrame;
	}

	internal interface IAnimacao
	{
		void UpdateAnimacao(TimeSpan intervalo);
		Rectangle RectAtual();
		Texture2D Textura { get; set; }
        void Zerar();
	}
}
