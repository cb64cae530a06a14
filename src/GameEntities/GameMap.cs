using System.Collections.Generic;

namespace GameEntities
{
	/// <summary>
	/// The level's map: its difficulty, the player's cursor and what reaches the screen.
	/// </summary>
	public class GameMap
	{
		public GameMap( bool easyMode )
		{
			Instance = this;
			EasyMode = easyMode;
			CommonFunctions.StartLevel();
		}

		public static GameMap Instance { get; private set; }

		public bool EasyMode { get; private set; }

		/// <summary>
		/// The inventory item that the player holds, or null.
		/// </summary>
		public string Cursor { get; set; }

		/// <summary>
		/// The messages for the screen, in the order they came, each "verb:arguments".
		/// </summary>
		public List<string> ScreenMessages { get; } = new List<string>();

		public void AddScreenMessage( string message )
		{
			ScreenMessages.Add( message );
			if( message == "inv_remove:" + Cursor )
				Cursor = null;
		}

		public bool IsCursor( string item )
		{
			return Cursor == item;
		}

		public void ShowWindow( string name )
		{
			AddScreenMessage( "window_show:" + name );
		}
	}
}
