using System.Collections.Generic;
using Example;
using GameEntities;

namespace LevelTests
{
	/// <summary>
	/// Plays the level through the start's actions, as a player types them.
	/// </summary>
	static class Player
	{
		/// <summary>
		/// The cellar's four sapphires freed and collected, with the sledgehammer's path.
		/// </summary>
		public static readonly string[] Cellar = {
			"click l6d_almaz05_0", "click l6d_Topor_0", "wait 1", "click l6d_almaz05_0",
			"click l6d_almaz01_0", "click l6d_Box02_0", "wait 4.5", "click l6d_almaz01_0",
			"click l6d_almaz07_0", "play l6d_almaz07_0", "wait 1", "click l6d_almaz07_0",
			"click l6d_almaz06_0", "click l6d_Pila_0", "click l6d_Kuvalda_0", "wait 1", "click l6d_almaz06_0" };

		/// <summary>
		/// Shaft 2's quest started and its nine sticks collected.
		/// </summary>
		public static readonly string[] Dynamite = {
			"click l6_Shahta02_0", "click l6_Dinamit01_0", "click l6_Dinamit02_0", "click l6_Dinamit03_0", "click l6_Dinamit04_0",
			"click l6_Dinamit05_0", "click l6_Dinamit06_0", "click l6_Dinamit07_0", "click l6_Dinamit08_0", "click l6_Dinamit09_0" };

		public static List<string> Screen
		{
			get { return GameMap.Instance.ScreenMessages; }
		}

		public static void Play( params string[] actions )
		{
			foreach( string action in actions )
				Level.Do( action );
		}

		public static HOCollected Get( string name )
		{
			return CommonFunctions.GetObject( name );
		}
	}
}
