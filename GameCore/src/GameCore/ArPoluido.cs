/*
 * News item in a distressed mood that stays valid while Mundo.CO2 is above 700. Its message
 * depends on unlocked specials, and the filter factory is checked before the environmental
 * reserve.
 */
using System;
using System.Text;
using GameCore;


namespace GameCore
{
    class ArPoluido : Noticia
    {
        internal ArPoluido()
        {
            this.Humor = eHumor.Aflita;
         }
        internal override string Mensagem
        {
            get {
                if (Mundo.EspeciaisDestravadas.Contains(eConstrEspeciais.FabricaDeFiltros))
                    return Mundo.Textos.GetString(eStrings.Not28);
                if (Mundo.EspeciaisDestravadas.Contains(eConstrEspeciais.ReservaAmbiental))
                    return Mundo.Textos.GetString(eStrings.Not29);
                return Mundo.Textos.GetString(eStrings.Not30);
            }
        }
        internal override bool AindaValida()
        {
            return Mundo.CO2 > 700;
        }
    }
}
