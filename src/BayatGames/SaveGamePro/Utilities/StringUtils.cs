using UnityEngine;

namespace BayatGames.SaveGamePro.Utilities
{
	/// <summary>
	/// Common string operations.
	/// </summary>
	public static class StringUtils
	{

		/// <summary>
		/// Converts a string to camel case.
		/// Example: TitleCase => titleCase.
		/// </summary>
		/// <returns>A camel cased string</returns>
		/// <param name="titleCase">A title cased string</param>
		public static string ToCamelCase( string titleCase )
		{
			// Only the first character changes, so "TitleCase" becomes "titleCase"; an empty
			// string throws on the index.
			return char.ToLowerInvariant( titleCase[ 0 ] ) + titleCase.Substring( 1 );			
		}

	}
}
