namespace GameCore {
    /// <summary>
    /// Good news shown while there is no school demand, and only after round 30.
    /// </summary>
    class EducacaoAlta : Noticia {
        internal EducacaoAlta() {
            Humor = eHumor.Feliz;
        }

        internal override string Mensagem {
            get { return Mundo.Textos.GetString(eStrings.Not14); }
        }

        internal override bool AindaValida() {
            return (Mundo.DemEscolas < 1) && (Mundo.rodada > 30);
        }
    }
}
