using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Values are explicit, so reordering the members keeps each one's number.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2
	}
	
	/// <summary>
	/// Only UriInvalid is numbered. The rest follow as 1, 2 and 3, so inserting a member shifts
	/// every later value.
	/// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// Specified URI with clickTarget endpoint doesn't have valid URL structure
		/// </summary>
		UriInvalid = 0,
		
		/// <summary>
		/// The SDK is unable to handle the specified URI with the specified clickTarget endpoint
		/// </summary>
		UriUnrecognized,
		
		/// <summary>
		/// Age Gate failure has occurred.
		/// </summary>
        AgeGateFailure,

        /// <summary>
        /// Internal Error
        /// </summary>
        Internal
	}


    /// <summary>
    /// Starts at 1, so default(CBLevelType) is 0 and matches no named member.
    /// </summary>
    public enum CBLevelType
    {
        /// <summary>
        /// highest level reached, for games that have a linear game play, such as candy crush
        /// ex. "100 men arrive in riches to rags level"
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,

        /// <summary>
        /// current level in a game where players can 
        /// ex. "world 3"
        /// </summary>
        CURRENT_AREA = 2,

        /// <summary>
        /// a players specific level, like an RPG
        /// ex. "Level 14"
        /// </summary>
        CHARACTER_LEVEL = 3,

        /// <summary>
        /// for any other game that has sequential areas - ex, most levels in a series.
        /// ex. "chapter 3 level 5"
        /// </summary>
        OTHER_SEQUENTIAL = 4,

        /// <summary>
        /// for any other game that has nonsequential areas, like nonlinear levels
        /// ex. "Dragons Lair"
        /// </summary>
        OTHER_NONSEQUENTIAL = 5
    }
}
