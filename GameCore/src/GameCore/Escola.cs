/*
 * One-cell school building that starts at level 1 and has a maximum level of 3. Its effects scale
 * with Nivel: energy is -2 per level, stress is -1 per level, and it produces no garbage, so dirty
 * water and CO2 come from the Construcao helpers applied to zero. novaInstancia returns a fresh
 * level-1 school.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GameCore
{
    class Escola : Prefeitura
    {

        internal Escola()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 3;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescSchool);
        }

        internal override int Emprego
        {
            get
            {
                // Truncated to int, so levels 1, 2 and 3 give 1, 3 and 4 jobs.
                return (int)(1.5 * Nivel);
            }
        }

        internal override int Energia
        {
            get
            {
                return -2 * Nivel;
            }
        }

        internal override int Extress
        {
            get
            {
                return -1 * Nivel;
            }
        }

        internal override int Faturamento
        {
            get
            {
                // Cost grows with the square of the level: -1, -4 and -9 for levels 1 to 3.
                return (int)(-1 * Math.Pow(Nivel, 2));
            }
        }

        internal override int Lixo
        {
            get { return 0; }
        }

        internal override int AguaSuja
        {
            get { return Construcao.calcAguaSuja(Lixo); }
        }

        internal override int CO2
        {
            get { return Construcao.calcCO2(Lixo); }
        }

        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NameSchool);
        }

        internal override Construcao novaInstancia()
        {
            return new Escola();
        }
    }
}
