/*
 * Defines news items. Each sets its mood in its constructor, reads its text from Mundo.Textos by
 * key, and decides through AindaValida whether the world state still warrants it.
 */
using System;
using System.Text;

namespace GameCore
{
    class Introducao : Noticia
    {
        internal Introducao()
        {
            Humor = eHumor.Feliz;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not38); }
        }

        /// <summary>
        /// True only on Level1, with no mission running, at round 1 or earlier.
        /// </summary>
        internal override bool AindaValida()
        {
            return (Mundo.CenarioAtual is Level1) &&
                   Mundo.MissaoAtual == null &&
                   Mundo.rodada <= 1;
        }
    }

    class DestroiConstr : Noticia
    {
        internal DestroiConstr()
        {
            Humor = eHumor.Brava;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not35); }
        }

    }

    class Desemprego_Alto : Noticia
    {
        internal override bool AindaValida()
        {
            // The test is strict: Emprego of -7 qualifies, -6 does not.
            return Mundo.Emprego < -6;
        }
    }

    class CaixaBaixo : Noticia
    {
        internal CaixaBaixo()
        {
            Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get
            {
                Random r = new Random();
                // Next(1) returns 0, so the key resolves to Not31.
                return Mundo.Textos.GetString(eStrings.Not31 + r.Next(1));
            }
        }

        internal override bool AindaValida()
        {
            // Strict: cash of 29 qualifies, 30 does not.
            return Mundo.Caixa < 30;
        }

    }
}
