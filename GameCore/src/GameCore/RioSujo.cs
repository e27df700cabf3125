/*
 * A distressed-mood news item with text Not27. It stays valid only while water demand is above 70
 * and sewage treatment is unlocked, and a demand of exactly 70 ends it.
 */
using System;
using System.Text;
using CityRain;

namespace GameCore
{
    class RioSujo : Noticia
    {
        internal RioSujo()
        {
            Humor = eHumor.Aflita;
        }
        internal override string Mensagem
        {
            get
            {
                return Mundo.Textos.GetString(eStrings.Not27);
            }
        }
        internal override bool AindaValida()
        {
            return Mundo.demAgua > 70 && Mundo.EspeciaisDestravadas.Contains(eConstrEspeciais.TratamentoDeEsgoto);
        }
    }
}
