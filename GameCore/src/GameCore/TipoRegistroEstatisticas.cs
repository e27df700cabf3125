/*
 * Holds one set of city statistics as a value type, with field-by-field addition and scaling so
 * that records can be combined arithmetically; for example, a * 0.5f + b * 0.5f gives the midpoint
 * of two records.
 */
using System;
using Microsoft.Xna.Framework;

namespace GameCore
{

    internal struct TipoRegistroEstatisticas
    {
        #region Variaveis
        internal float Popularity; 
        internal float Jobs;
        internal float Health;
        internal float Leisure;
        internal float Security;
        internal float Education;
        internal float Environment;
        internal float Score;
        /// <summary>
        /// Money is the only double field; the others are float.
        /// </summary>
        internal double Money;
        internal float Population;
        #endregion

        #region Operadores

        /// <summary>
        /// Adds each of the ten fields separately; a default record is all zeros, so adding one
        /// leaves the other record unchanged.
        /// </summary>
        public static TipoRegistroEstatisticas operator +(TipoRegistroEstatisticas a, TipoRegistroEstatisticas b)
        {
            TipoRegistroEstatisticas retorno = new TipoRegistroEstatisticas();
            retorno.Popularity = a.Popularity + b.Popularity;
            retorno.Jobs = a.Jobs + b.Jobs;
            retorno.Health = a.Health + b.Health;
            retorno.Leisure = a.Leisure + b.Leisure;
            retorno.Security = a.Security + b.Security;
            retorno.Education = a.Education + b.Education;
            retorno.Environment = a.Environment + b.Environment;
            retorno.Score = a.Score + b.Score;
            retorno.Money = a.Money + b.Money;
            retorno.Population = a.Population + b.Population;

            return retorno;
        }

        /// <summary>
        /// Multiplies every field by the scalar, with the float widened to double for Money;
        /// scaling by 0 gives an all-zero record.
        /// </summary>
        public static TipoRegistroEstatisticas operator *(TipoRegistroEstatisticas a, float scalar)
        {
            TipoRegistroEstatisticas retorno = new TipoRegistroEstatisticas();
            retorno.Popularity = a.Popularity * scalar;
            retorno.Jobs = a.Jobs * scalar;
            retorno.Health = a.Health * scalar;
            retorno.Leisure = a.Leisure * scalar;
            retorno.Security = a.Security * scalar;
            retorno.Education = a.Education * scalar;
            retorno.Environment = a.Environment * scalar;
            retorno.Score = a.Score * scalar;
            retorno.Money = a.Money * scalar;
            retorno.Population = a.Population * scalar;

            return retorno;
        }
        #endregion
    }
}
