/*
 * Defines Noticia subclasses whose constructors set their mood and whose messages come from
 * Mundo.Textos. The three error items also override AindaValida. Each returns true only while
 * Level1 is the current scenario, the named mission is current and one specific objective is still
 * incomplete. Those objectives match the piece stages that Level1.ForcarTrocaPeca hands out.
 */
namespace GameCore{
    #region Using Directives

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    
    #endregion

    #region Noticias do Lixo

    /// <summary>
    /// This class has no AindaValida override, unlike the three classes below.
    /// </summary>
    internal class JogouLixo:Noticia
    {
        internal JogouLixo()
        {
            Humor = eHumor.Brava;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not36); }
        }
    } 

    internal class JogarLixoErro : Noticia
    {
        internal JogarLixoErro()
        {
            Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not50); }
        }

        /// <summary>
        /// Valid until Q5's objective 2 is complete, the stage in which Level1 hands out Lixo
        /// pieces.
        /// </summary>
        internal override bool AindaValida()
        {
            return ((Mundo.CenarioAtual is Level1) &&
                    (Mundo.MissaoAtual is Lv1_Q5) &&
                    (!Mundo.MissaoAtual.listObjetivos[2].completou));
        }
    } 
    internal class CriaBlockErro : Noticia
    {
        internal CriaBlockErro()
        {
            Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not52); }
        }

        /// <summary>
        /// Valid until Q4_5's first objective is complete, while Level1 is placing the forced
        /// four-cell block.
        /// </summary>
        internal override bool AindaValida()
        {
            return ((Mundo.CenarioAtual is Level1) &&
                    (Mundo.MissaoAtual is Lv1_Q4_5) &&
                    (!Mundo.MissaoAtual.listObjetivos[0].completou));
        }
    }

        internal class ConstruirAterroErro : Noticia
    {
        internal ConstruirAterroErro()
        {
            Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not49); }
        }

        /// <summary>
        /// Valid until Q5's objective 1 is complete, the stage in which Level1 hands out Prefeitura
        /// pieces.
        /// </summary>
        internal override bool AindaValida()
        {
            return ((Mundo.CenarioAtual is Level1) &&
                    (Mundo.MissaoAtual is Lv1_Q5) &&
                    (!Mundo.MissaoAtual.listObjetivos[1].completou));
        }
    }    
    #endregion
}
