/*
 * Resets everything tied to the current player when the signed-in gamer changes. Clearing
 * Memoria.Jogo and ResultStorage makes Update open the storage-device selector again on a later
 * frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;

using CityRain;
using GameCore;
using Microsoft.Xna.Framework.Storage;

using GameLib;
using GameLib.Telas;
using Microsoft.Xna.Framework.GamerServices;
using System.Collections.ObjectModel;

namespace CityRain
{
    partial class CityRain : Game
    {

        internal string NOME_CONTAINER = "GametagCode";
  
        #region game tag
        Boolean CancelouSignIn; //variavel para não abrir 2 tentativas simultaneas de logar no player
        Boolean testa;
        public IAsyncResult ResultStorage;
        SignedInGamer GamePlayer;
        /// <summary>
        /// -1 means no controller index has been chosen yet. Update skips the whole sign-in and
        /// storage sequence while it holds this value.
        /// </summary>
        public Int32 IdxPlayer = -1;
        internal StorageContainer XboxContainer;
                        
        internal void TrocouGameTag(SignedInGamer player)
        {
            GameCore.Memoria.Jogo = null;
            GamePlayer = player;
            if (XboxContainer != null)
            {
                // The container is disposed before a new gamer's data can be opened. Setting it to
                // null stops the disconnect check in Update from reading a dead container.
                XboxContainer.Dispose();
                XboxContainer = null;
            }

            TelaPool.Profiles.ResetDados();
            TelaPool.OptionsMenu.ResetDados();
            ResultStorage = null;

            // A replacement gamer is looked up only when null was passed in and at least one gamer
            // is signed in.
            if (((ReadOnlyCollection<SignedInGamer>)Gamer.SignedInGamers).Count > 0 && GamePlayer == null)
                this.GamePlayer=Gamer.SignedInGamers[IdxPlayer];
        }
                       
        #endregion game tag        

    }
}
