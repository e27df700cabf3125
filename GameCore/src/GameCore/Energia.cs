using System;
using System.Collections.Generic;
using CityRain;

namespace GameCore
{
	internal abstract class Energia : Construcao
	{
		#region Métodos auxiliares

		/// <summary>
		/// Cycles the current piece through Termica, Eolica, Solar, Hidro and back. An empty list
		/// is filled in that same order; otherwise the first entry is moved to the end.
		/// </summary>
		internal static void mudarPecaAtual(ref Peca p, ref List<Type> l)
		{
			if (p is Termica)
			{
				p = new Eolica();
			}
			else if (p is Eolica)
			{
				p = new Solar();
			}
			else if (p is Solar)
			{
				p = new Hidro();
			}
			else
			{
				p = new Termica();
			}
			if (l.Count == 0)
			{
				l.Add(typeof(Termica));
				l.Add(typeof(Eolica));
				l.Add(typeof(Solar));
				l.Add(typeof(Hidro));
			}
			else
			{
				l.Add(l[0]);
				l.RemoveAt(0);
			}
		}

		/// <summary>
		/// The reverse cycle: Termica, Hidro, Solar, Eolica. The last list entry is moved to the
		/// front.
		/// </summary>
		internal static void mudarPecaAtualCont(ref Peca p, ref List<Type> l)
		{
			if (p is Termica)
			{
				p = new Hidro();
			}
			else if (p is Hidro)
			{
				p = new Solar();
			}
			else if (p is Solar)
			{
				p = new Eolica();
			}
			else
			{
				p = new Termica();
			}
			if (l.Count == 0)
			{
				l.Add(typeof(Termica));
				l.Add(typeof(Eolica));
				l.Add(typeof(Solar));
				l.Add(typeof(Hidro));
			}
			else
			{
				l.Insert(0, l[l.Count - 1]);
				l.RemoveAt(l.Count - 1);
			}
		}
		#endregion
	}
}
