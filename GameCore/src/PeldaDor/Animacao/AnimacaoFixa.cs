namespace PeldaDor.Animacao
{
    #region Using Directives

    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    #endregion

    /// <summary>
    /// Animação cujo frames tem tamanhos constantes
    /// </summary>
    internal class AnimacaoFixa : IAnimacao, ICloneable
    {
        #region Atributos
        private TimeSpan TempoFrame;
        private TimeSpan TempoPassado = TimeSpan.Zero;
        private int Index = 0;

        private int MaxFrames;

        /// <summary>
        /// contém o total de linhas da imagem da animação
        /// </summary>
        private int Linhas;

        /// <summary>
        /// contém o total de colunas da imagem da animação
        /// </summary>
        private int Colunas;

        /// <summary>
        /// guarda frame da textura atual
        /// </summary>
        private Texture2D _textura;
        private Vector2 FrameSize;
        #endregion

        #region Construtores

        /// <summary>
        /// cria animação com frames de tamanho fixo
        /// </summary>
        /// <param name="numCol">numero de colunas na imagem</param>
        /// <param name="numLin">numero de linhas da imagem</param>
        /// <param name="milisegs">tempo, em milisegundos, de cada frame</param>
        /// <param name="textura">Texture bidimensional contendo os diversos frames das animacoes</param>
        internal AnimacaoFixa(int numCol, int numLin, int milisegs, Texture2D textura)
        {
            // milisegs must be greater than zero. With a zero frame time, the while loop in
            // UpdateAnimacao would never end.
            TempoFrame = new TimeSpan(0, 0, 0, 0, milisegs);

            MaxFrames = numCol * numLin;
            Linhas = numLin;
            Colunas = numCol;
            Textura = textura;

            // Integer division: frames are assumed to divide the texture evenly, and any leftover
            // pixels on the right or bottom are never shown.
            FrameSize = new Vector2(textura.Width / Colunas, textura.Height / Linhas);
        }
        #endregion

        #region Métodos

        /// <summary>
        /// atualiza frame atual da animacao
        /// </summary>
        /// <param name="intervalo">intervalo de tempo entre a chamada dos métodos</param>
        public void UpdateAnimacao(TimeSpan intervalo)
        {
            // The leftover time carries over and several frames may be skipped in one call, so
            // playback speed does not depend on the frame rate.
            TempoPassado = TempoPassado.Add(intervalo);
            while (TempoPassado >= TempoFrame)
            {
                TempoPassado = TempoPassado.Subtract(TempoFrame);

                if (++Index == MaxFrames)
                {
                    Index = 0;
                }
            }
        }


        /// <summary>
        /// reseta a animacao atual voltando para o primeiro frame
        /// </summary>
        public void Zerar()
        {
            Index = 0;
        }

        /// <summary>
        /// retorna o retangulo que informar tamanho e localização do frame atual
        /// </summary>
        /// <returns></returns>
        public Rectangle RectAtual()
        {
            // Frames are read row by row. With 4 columns, Index 6 is column 2, row 1.
            int x = (int)(FrameSize.X * (Index % Colunas));
            int y = (int)(FrameSize.Y * (Index / Colunas));

            return new Rectangle(x,y,(int)FrameSize.X,(int)FrameSize.Y);
        }

        /// <summary>
        /// Textura a ser usada na animação
        /// </summary>
        public Texture2D Textura
        {
            get
            {
                return _textura;
            }
            set
            {
                _textura = value;
            }
        }
        #endregion


        #region ICloneable Members

        /// <summary>
        /// clona esta animação
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // TempoFrame.TotalMilliseconds gives the whole frame time in milliseconds, so a frame
            // time of 1 second or more is preserved. The current Index is not
            // copied; the clone starts at frame 0.
            AnimacaoFixa anim = new AnimacaoFixa(Colunas, Linhas, (int)TempoFrame.TotalMilliseconds, Textura);
            anim.TempoPassado = TempoPassado;
            return anim;
        }
        #endregion
    }
}
