/*
 * Makes every non-Hidro construction on the world grid bob up and down. ComecarPulos takes a
 * snapshot of the grid and gives each construction a start delay seeded by its position.
 * UpdatePulos counts that delay down and then moves an offset back and forth between 0 and
 * AlturaPulo. The offset is read back through GetAlturaPulo. ComecarPulos must run before the
 * other two methods, because it creates the array and list they use. TerminarPulos only stops
 * updates, so the last offsets remain readable.
 */
using System;
using System.Collections.Generic;
using GameCore;
using Microsoft.Xna.Framework;

namespace CityRain
{
    class SaltoPecas
    {
        /// <summary>
        /// This is a value type, so UpdatePulos copies each entry out, changes the copy and writes
        /// it back to the array.
        /// </summary>
        internal struct ConstrPulando
        {
            internal enum eDireacao { Subindo, Descendo }
            internal eDireacao Direcao;
            internal float PosY;
            /// <summary>
            /// Remaining start delay in milliseconds. It can go below zero, and it counts as
            /// expired once it is zero or negative.
            /// </summary>
            internal int Hibernacao;
        }
        
        private const int VEL_PULO = 100;

        private int _alturaPulo;
        private bool _pulando;
        private List<Construcao> LstContrPulo; 
        internal ConstrPulando[,] ArrConstrPulando;

        internal int AlturaPulo 
        {
            get { return _alturaPulo; }
            set { _alturaPulo = value; }
        }

        internal bool Pulando
        {
            get { return _pulando; }
        }

        internal void ComecarPulos(int hibernacao)
        {
            _pulando = true;
            ArrConstrPulando = new ConstrPulando[GameCore.Mundo.LimiteX, GameCore.Mundo.LimiteY];
            LstContrPulo = new List<Construcao>();
            
            for (int x = 0; x < GameCore.Mundo.LimiteX; x++)
            {
                for (int y = 0; y < GameCore.Mundo.LimiteY; y++)
                {
                    Construcao obj = Mundo.GetConstr(x, y);
                    if (obj != null && !(obj is Hidro))
                    {
                        LstContrPulo.Add(obj);
                        ConstrPulando cp;
                        cp.Direcao = ConstrPulando.eDireacao.Subindo;
                        // The seed depends only on position, so a construction at (3,4) uses seed
                        // 34 and gets the same delay on every call.
                        Random rnd = new Random(obj.PosX * 10 + obj.PosY);
                        // Random.Next gives 0 to hibernacao-1, returns 0 for 0, and throws if
                        // hibernacao is negative.
                        cp.Hibernacao = rnd.Next(hibernacao);
                        cp.PosY = 0f;
                        // The entry is stored at the construction's own PosX/PosY, which is the
                        // same key UpdatePulos uses.
                        ArrConstrPulando[obj.PosX, obj.PosY] = cp;
                    }
                }
            }
        }

        internal void TerminarPulos()
        {
            _pulando = false;
        }

        internal int GetAlturaPulo(int x, int y)
        {
            // Cells without a jumping construction hold a default entry, so they return 0. The
            // fractional part of the offset is dropped.
            return (int)ArrConstrPulando[x, y].PosY;
        }

        internal void UpdatePulos(GameTime gameTime)
        {
            if (!Pulando)
                return;

            // Only constructions captured by ComecarPulos are animated, so ones added later do not
            // move.
            foreach (Construcao obj in LstContrPulo)
            {
                ConstrPulando cp = ArrConstrPulando[obj.PosX, obj.PosY];

                if (cp.Hibernacao > 0)
                {
                    cp.Hibernacao -= gameTime.ElapsedGameTime.Milliseconds;
                }
                else
                {
                    switch (cp.Direcao)
                    {
                        case ConstrPulando.eDireacao.Subindo:
                            cp.PosY += CityRain.RegraDe3(800f, VEL_PULO, gameTime.ElapsedGameTime.Milliseconds);
                            break;
                        case ConstrPulando.eDireacao.Descendo:
                            cp.PosY -= CityRain.RegraDe3(800f, VEL_PULO, gameTime.ElapsedGameTime.Milliseconds);
                            break;
                    }
                    // The offset is clamped at either bound and the direction is reversed, so it
                    // bounces between 0 and AlturaPulo.
                    if (cp.PosY > AlturaPulo)
                    {
                        cp.PosY = AlturaPulo;
                        cp.Direcao = ConstrPulando.eDireacao.Descendo;
                    }
                    else if (cp.PosY < 0)
                    {
                        cp.PosY = 0f;
                        cp.Direcao = ConstrPulando.eDireacao.Subindo;
                    }
                }
                
                ArrConstrPulando[obj.PosX, obj.PosY] = cp;
            }
        }
    }
}
