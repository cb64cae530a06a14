/*
 * Builds one level's entities and then applies the player's text actions to them. Create resets
 * shared state through a new GameMap, wraps named HOCollected objects in their scripts, groups
 * them under sub-scene togglers, and only then raises PostCreated on each entity in the static
 * objects list. Do turns one action line into a cursor change, engine ticks, a click, a path
 * start, a status write or a printout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Engine.EntitySystem;
using Engine.MapSystem;
using GameEntities;
using Maps_Level__LogicSystem_LogicSystemScripts;

namespace Example
{
	/// <summary>
	/// The engine's part: the level's objects with their scripts, and the player's actions.
	/// </summary>
	public static class Level
	{
		/// <summary>
		/// Only these six names start enabled. Every other object that Add makes starts disabled
		/// but still visible, since MapObject.Visible defaults to true.
		/// </summary>
		static readonly string[] enabledAtStart = { "l6_Shahta01_0", "l6_Shahta02_0", "l6_Shahta03_0", "l6d_almaz05_0", "l6d_Kuvalda_0", "l6_Sunduk-verh_0" };
		static List<Entity> objects;

		/// <summary>
		/// Creates the logic system, the map and the level's objects with their scripts.
		/// </summary>
		public static void Create( bool easyMode )
		{
			LogicSystemManager.Instance = new LogicSystemManager();
			// GameMap's constructor sets Instance and calls StartLevel, so notes, progress and the
			// shaft name are reset before any object is created.
			new GameMap( easyMode );
			objects = new List<Entity>();

			new Shahta01( Add( "l6_Shahta01_0" ) );
			new Shahta02( Add( "l6_Shahta02_0" ) );
			new Shahta03( Add( "l6_Shahta03_0" ) );
			Add( "l6_Doski_0", "l6_Stone_0",
				"l6_koleso02_0", "l6_koleso03_0", "l6_koleso04_0", "l6_koleso05_0",
				"l6_Shyryp01_0", "l6_Shyryp02_0", "l6_Shyryp03_0", "l6_Shyryp04_0", "l6_Shyryp05_0",
				"l6_Gaika01_0", "l6_Gaika02_0", "l6_Gaika03_0" );
			foreach( string name in new[] { "l6_pila_0", "l6_lopata_0", "l6_kuvalda_0", "l6_Topor_0", "l6_Kluch_0", "l6_Ploskogubci_0", "l6_Otvertka_0" } )
				new tool( Add( name ) );
			for( int i = 1; i <= 9; i++ )
				new dinamit( Add( string.Format( "l6_Dinamit0{0}_0", i ) ) );

			new vagonetka01( Add( "l6_vagonetka01_0" ) );
			new vagonetka02( Add( "l6_vagonetka02_0" ) );
			Add( "l6_vagonetka03_0" );
			// The carts are looked up by name after they are created, and each gets an attached
			// part aliased "almaz" that starts visible.
			foreach( string name in new[] { "l6_vagonetka01_0", "l6_vagonetka02_0", "l6_vagonetka03_0" } )
				CommonFunctions.GetObject( name ).AttachedObjects.Add( new MapObjectAttachedObject { Alias = "almaz" } );
			new vagonetka011( Add( "l6_vagonetka011_0" ) );
			Add( "l6_almaz01_0", "l6_almaz02_0" );
			new dragon02( Add( "l6_Dragon02" ) );

			new pogreb_almaz05( Add( "l6d_almaz05_0" ) );
			new pogreb_almaz06( Add( "l6d_almaz01_0" ) );
			new pogreb_almaz07( Add( "l6d_almaz07_0" ) );
			new pogreb_almaz08( Add( "l6d_almaz06_0" ) );
			Add( "l6d_almaz04_0" );
			new pogreb_topor( Add( "l6d_Topor_0" ) );
			Add( "l6d_rope09_0", "l6d_Box06_0" );
			new pogreb_box02( Add( "l6d_Box02_0" ) );
			Add( "l6d_Knight-leg1_0" );
			new pogreb_knight_leg2( Add( "l6d_Knight-leg2_0" ) );
			Add( "l6d_Raketa_0" );
			new pogreb_pila( Add( "l6d_Pila_0" ) );
			new pogreb_box10( Add( "l6d_Box10_0" ) );
			new pogreb_kuvalda( Add( "l6d_Kuvalda_0" ) );

			new sunduk_verh( Add( "l6_Sunduk-verh_0" ) );
			Add( "l6_Sunduk-niz_0", "l6_Straus_0" );
			new kompas( Add( "l6_Kompas_0" ) );

			// This is taken before the togglers join the list, and it picks the 15 names from
			// l6d_almaz05_0 to l6d_Kuvalda_0.
			string[] cellar = objects.Select( o => o.Name ).Where( name => name.StartsWith( "l6d_" ) ).ToArray();
			// The shaft and cart numbers cross: the first shaft's toggler holds cart 03 and the
			// third shaft's holds cart 01.
			objects.Add( new ToggleSceneManager( "ToggleShahta01", "l6_vagonetka03_0" ) );
			objects.Add( new ToggleSceneManager( "ToggleShahta02", "l6_vagonetka02_0" ) );
			objects.Add( new ToggleSceneManager( "ToggleShahta03", "l6_vagonetka01_0" ) );
			objects.Add( new ToggleSceneManager( "TogglePogreb", cellar ) );

			// PostCreate is raised only once every object exists, so a PostCreated handler that
			// looks another object up by name finds it; the loaded flag is always false here.
			foreach( Entity obj in objects )
				obj.PostCreate( false );
		}

		/// <summary>
		/// Adds the objects, enabled as the scene data says; returns the last.
		/// </summary>
		static HOCollected Add( params string[] names )
		{
			HOCollected obj = null;
			foreach( string name in names )
			{
				obj = new HOCollected( name );
				obj.Enabled = enabledAtStart.Contains( name );
				objects.Add( obj );
			}
			return obj;
		}

		/// <summary>
		/// Carries out one of the player's actions: click, take, wait, play, status or show.
		/// </summary>
		public static void Do( string action )
		{
			string[] words = action.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
			float seconds;
			int status = 0;
			if( words.Length == 0 )
				return;
			if( words.Length == 2 && words[ 0 ] == "take" )
				GameMap.Instance.Cursor = words[ 1 ];
			else if( words.Length == 2 && words[ 0 ] == "wait" && float.TryParse( words[ 1 ], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds ) )
			{
				// Seconds become whole ticks of TickDelta: "wait 1" gives 50 ticks and "wait 0.7"
				// gives 35, while zero, a negative value or anything under half a tick gives none.
				for( int ticks = ( int )Math.Round( seconds / Entity.TickDelta ); ticks > 0; ticks-- )
					Entity.TickEntities();
			}
			else if( words.Length == 2 && ( words[ 0 ] == "click" || words[ 0 ] == "play" || words[ 0 ] == "show" )
				|| words.Length == 3 && words[ 0 ] == "status" && int.TryParse( words[ 2 ], out status ) )
			{
				// GetObject returns only HOCollected entities, so a toggler's name is also
				// reported as unknown.
				HOCollected obj = CommonFunctions.GetObject( words[ 1 ] );
				if( obj == null )
					Console.WriteLine( "unknown object: " + words[ 1 ] );
				else if( words[ 0 ] == "click" )
					obj.OnClick();
				else if( words[ 0 ] == "play" )
				{
					// The timer goes on first; setting MoveOnPath then restarts the path from time
					// zero, and the path advances only on later ticks.
					obj.AddTimer();
					obj.MoveOnPath = MoveTypes.Start;
				}
				else if( words[ 0 ] == "status" )
					obj.Status = status;
				else
					Console.WriteLine( "{0}: Enabled {1}, Visible {2}, Status {3}, Collected {4}, HelpIndex {5}",
						obj.Name, obj.Enabled, obj.Visible, obj.Status, obj.Collected, obj.HelpIndex );
			}
			else
				Console.WriteLine( "unknown action: " + action );
		}
	}
}
