/*
 * Defines news items. Each sets a mood in its constructor, returns a message text and, for most,
 * gives an AindaValida condition read from Mundo. SegurancaAlta needs fewer than 2 crimes after
 * round 60, and PrazerBaixo needs stress above 7. NaoTrocouConstr needs ChamouMudar still false
 * after round 5, and MuitoLixo needs CalcLixo above 120. CriaBlock is a tutorial item with zero
 * duration, valid only in Level1 during mission Lv1_Q4_5.
 */
using System;
using System.Text;

namespace GameCore
{
    class SegurancaAlta : Noticia
    {
        const int NumCrimes = 2;
        const int Rodadas = 60;

        internal SegurancaAlta()
        {
            this.Humor = eHumor.Feliz;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not06); }
        }

        internal override bool AindaValida()
        {
            // Both comparisons are strict: round 60 itself does not count, and Crimes must be 0 or
            // 1.
            return Mundo.Crimes < NumCrimes && Mundo.rodada > Rodadas;
        }

    }
    class PrazerBaixo : Noticia
    {     
       
        internal PrazerBaixo()
        {
            this.Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get
            {
                // A new Random is created on every read, so two reads can return different
                // messages.
                Random r = new Random();
                // r.Next(3) gives 0, 1 or 2, so the text is one of the consecutive string ids 315,
                // 316 and 317.
                return Mundo.Textos.GetString((eStrings)(315 + r.Next(3)));            
            }
        }

        internal override bool AindaValida()
        {
            return Mundo.Stress>7;
        }
    }
    class NaoTrocouConstr : Noticia
    {
        const int N_RODADAS = 5;
        internal NaoTrocouConstr()
        {
            this.Humor = eHumor.Feliz;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not37); }
        }

        internal override bool AindaValida()
        {
            return Mundo.rodada > N_RODADAS && !Mundo.ChamouMudar;
        }
    }
    class MuitoLixo : Noticia
    {
        const int N_LIXO_RODADA = 120;
        internal MuitoLixo()
        {
            this.Humor = eHumor.Aflita;
        }
        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not26); }
        }

        internal override bool AindaValida()
        {
            return Mundo.CalcLixo() > N_LIXO_RODADA;
        }
    }

    class LandFillFull : Noticia
    {        
        internal LandFillFull()
        {
            this.Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not33); }
        }
    }

    class CriaBlock : Noticia
    {
        internal CriaBlock()
        {
            IsTutorial = true;
            SetarTutorial = true;
            Duracao = 0;
            this.Humor = eHumor.Feliz;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not51); }
        }

        internal override bool AindaValida()
        {
            return Mundo.CenarioAtual is Level1 && Mundo.MissaoAtual is Lv1_Q4_5;
        }
    }
}
