/*
 * Supplies the tutorial's English narration: a static queue of pending steps is drained one step
 * at a time, and each step maps to the line of text shown for it. Because the queue and the
 * highlight list are static, they persist across calls for the whole run.
 */
using System.Collections.Generic;
using CityRain;
namespace GameCore
{
	static class Tutorial
	{
		/// <summary>
		/// Steps come out in the order they were enqueued.
		/// </summary>
		static Queue<ePassosTutorial> msg = new Queue<ePassosTutorial>();
		/// <summary>
		/// Static, so its contents persist between tutorial steps for the run unless cleared.
		/// </summary>
		internal static List<mod>terraDestaque = new List<mod>();
		internal static ePassosTutorial proximaMsg()
		{
			// An empty queue yields parou instead of calling Dequeue, which throws on an empty
			// Queue.
			if (msg.Count == 0)
				return ePassosTutorial.parou;
			return msg.Dequeue();
		}
        const string botB = "©";
        const string botY = "®";
        const string botX = "@";
        const string botA = "Æ";
        internal static string textoTutorial(ePassosTutorial m)
        {
            // The order of case labels does not affect the result; introducao5 is listed between
            // introducao2 and introducao3, and each step's text depends only on its label.
            switch (m)
            {
                // Feedback lines: the acertou cases praise a correct move and the errou cases ask
                // the player to retry.
                case ePassosTutorial.acertou2: return "Right!";
                case ePassosTutorial.acertou3: return "You learn fast!";
                case ePassosTutorial.acertou4: return "Good!";
                case ePassosTutorial.acertou: return "Great! Let's continue.";
                case ePassosTutorial.errou: return "Wrong... Let's try again.";
                case ePassosTutorial.errou2: return "No, pay more attention and try again.";
                case ePassosTutorial.errou3: return "O-oh, let's try again.";

                // parou, the value returned when the queue is empty, maps to an empty string, as
                // does any step without a case below.
                case ePassosTutorial.parou: return "";

                //introducao
                case ePassosTutorial.introducao1: return "Hi, my name is Catherine. I am going to teach you how to play City Rain. Listen carefully to the instructions.";

                case ePassosTutorial.introducao2: return "You are now the mayor of a city that will be built by strategically placing buildings that keep falling from the sky.";

                case ePassosTutorial.introducao5: return "The first building to fall is always the one that generates energy. You can choose between five types of energy generators.";

                case ePassosTutorial.introducao3: return "Try to keep all the bars on green. That way you will do a good administration. Also keep the nature bar on green, that way you will be an eco-friendly mayor. Good for the people, good for nature.";

                case ePassosTutorial.introducao4: return "If you have same problems with any bar, I will advise you.";

                // Energy steps teach A and D to switch building, F1 and ESC to open and close the
                // info panel, and S to drop; energia3 asks for a hydroelectric placed on the
                // river.
                case ePassosTutorial.energia1: return "Let's learn the controls. One Energy building is falling down, press the A or D button to choose the one you want.";

                case ePassosTutorial.energia2: return "Each one has pros and cons. To learn more about the one you choose, press the F1 button to open the INFO. When you finish reading press ESC to close it.";

                case ePassosTutorial.energia3: return "Now choose a Hydroelectric and follow the directions to take it over to the river, then press S or wait until the building falls to the river.";

                // The civic steps introduce stacking: compatible pieces pile into higher levels,
                // and placing a piece on an incompatible one destroys the old one.
                case ePassosTutorial.civil1: return "There are five more types of buildings in addition to the energy ones:  Civics, internal, Trash, Specials and Neighborhoods. We are going to explain each one of them later.";
                
                case ePassosTutorial.civil2: return "Now a Civic building is falling from the sky, choose 'Residence' and place it on the marked place.";

                case ePassosTutorial.civil3: return "The compatible buildings can be piled, going up with buildings levels, adding the good and the bad things.";

                case ePassosTutorial.civil4: return "If you place one building on top of a non-compatible one, the old one will be destroyed. It's not a good idea.";

                // These steps cover the river rule (only the hydroelectric and fluvial port belong
                // there), placing a shop, a factory and a police station, and the coverage shadow
                // of police, school and hospital.
                case ePassosTutorial.internala1: return "The same is true when you throw the building in the river. Except for the Hydroelectric and the Fluvial Port, nothing else should be thrown in the river. Especially not trash.";

                case ePassosTutorial.internala2: return "Here comes another Civic building, now press A or D and select a Shop. Take it to the top of a Residence. Can you see the red mark? This indicates they are not compatible. Instead, put it next to the Residence and it's going to generate more jobs and profit for the city.";

                case ePassosTutorial.internala3: return "One more Civic building is falling from the sky, select a Factory. This will generate a lot more jobs and profits than the store, but it causes more trash and pollution too. So be careful.";

                case ePassosTutorial.internala4: return "Finally one piece for internal Place! They come to provide basic services for the city. Select a Police Station and put it in the right place.";

                case ePassosTutorial.internala5: return "After building a Police Station, a School, or a Hospital, a shadow will appear indicating the area covered by the particular building; the bigger the construction, the bigger the shadow.";

                // The lixo steps ask for a police station stacked on the first one and warn of the
                // stacking limit.
                case ePassosTutorial.lixo1: return "Try now to build a Police Station on top of the other station.";
                
                case ePassosTutorial.lixo2: return "Place the Police Station on top of the other one, the green mark indicates that the movement is possible.";

                case ePassosTutorial.lixo3: return "Now you have a Police Station twice the size you had before. But be careful, because there is a limit for the number of times you can pile a piece on top of another one.";

                // These steps introduce the landfill and the falling trash it should receive.
                case ePassosTutorial.especial1: return "Another building of internal place is falling down, you can build a Landfill, since all the garbage in the city is going to fall sooner or later.";
                
                case ePassosTutorial.especial2: return "This mountain of garbage represents the trash generated by the city.  The more garbage is generated, the more trash will fall.";

                case ePassosTutorial.especial3: return "It's very important that you place this garbage on the Landfill, it's better to avoid having too much trash than to make the city more worried about the environment.";

                case ePassosTutorial.bloco1: return "Now place this trash on the Landfill you just built.";

                // Per this text, special buildings are bought with W, fall after the piece already
                // in play, and do not stack.
                case ePassosTutorial.bloco2: return "The Special pieces don't fall by themselves, you need to press the button W, Then use the money you have to buy them. The piece you just bought will fall after the building that is already in play for this round.";
                
                case ePassosTutorial.bloco3: return "Be careful: the special buildings do not stack, they only have one level.";

                case ePassosTutorial.bloco4: return "Look! A civic building is falling down, choose where you want to put it, then buy a Firefighters because the city needs one.";

                // Closing steps: placing the firefighters, rotating the neighborhood piece with A
                // or D, and the hand-off to the first quest.
                case ePassosTutorial.fim1: return "Now place the Firefighters anywhere you want. Remember, if you need any extra information about any building press F1 button to open the INFO.";

                case ePassosTutorial.fim2: return "A Neighborhood building is falling. This piece is nothing more than the combination of all the other types. You can turn it around by pressing the A or D button.";
                
                case ePassosTutorial.fim3: return "Place the Neighborhood building in the right place for it. Be careful not to destroy another piece! It's  always possible to place a neighborhood building without destroying anything else, you only need to think fast.";
                
                case ePassosTutorial.fim4: return "Finally, you need to satisfy the people`s needs without harming the environment. Otherwise, the game will be over for you.";

                case ePassosTutorial.fim5: return "Now you are ready to play. However,  I am going to stay around to give you some advice during the game.";

                case ePassosTutorial.fim6: return "To test your Mayor' Skills, let's solve the quest below! Good Luck!!";


                default: return "";

            }
        }
	}

}
