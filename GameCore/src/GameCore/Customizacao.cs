/*
 * Holds custom game settings with their defaults: 0 percent block frequency, 100 starting cash and
 * a zero quick time limit.
 */
using System;
using System.Timers;

namespace GameCore
{
    class Customizacao
    {
        internal Customizacao()
        {
            this.FrequenciaBlocos = 0;
            this.CaixaInicial = 100;
            this.TempoLimiteQuick = new TimeSpan();
        }
        internal int FrequenciaBlocos { get; set; }
        internal int CaixaInicial { get; set; }
        internal TimeSpan TempoLimiteQuick = new TimeSpan();
        /// <summary>
        /// False only when the Minutes component equals -1; the default zero TimeSpan reports true.
        /// </summary>
        internal Boolean TempoLimiteQuickFlag
        {
            get
            {
                if (TempoLimiteQuick.Minutes == -1)
                    return false;
                else
                    return true;
            }
        }
    }
}
