using System;
using System.Collections.Generic;
using System.Linq;
using Engine;
using Engine.EntitySystem;
using Engine.MapSystem;

namespace GameEntities
{
	/// <summary>
	/// The level's shared functions and state; the scripts name it util.
	/// </summary>
	public static class CommonFunctions
	{
		static SortedDictionary<string, string> notes;
		static int progress;

		/// <summary>
		/// The last help index handed out.
		/// </summary>
		public static int GlobalHelpIndex;

		/// <summary>
		/// The tools still to find, each with its picture.
		/// </summary>
		public static Dictionary<string, string> SmallNoteKeys;

		public static int ObjectsToCollect;

		/// <summary>
		/// The open shaft, or "" when none is open.
		/// </summary>
		public static string ShahtaName;

		/// <summary>
		/// The cellar's sapphires in the order they are freed.
		/// </summary>
		public static readonly string[] pogrebAlmazNames = { "l6d_almaz05_0", "l6d_almaz01_0", "l6d_almaz07_0", "l6d_almaz06_0" };

		/// <summary>
		/// The number of the open shaft: "l6_Shahta03_0" gives 3.
		/// </summary>
		public static int ShahtaIndex
		{
			get { return int.Parse( ShahtaName.Substring( "l6_Shahta".Length, 2 ) ); }
		}

		internal static void StartLevel()
		{
			notes = new SortedDictionary<string, string>( StringComparer.Ordinal );
			progress = 0;
			GlobalHelpIndex = 0;
			SmallNoteKeys = new Dictionary<string, string>();
			ObjectsToCollect = 0;
			ShahtaName = string.Empty;
		}

		public static HOCollected GetObject( string name )
		{
			return Entity.GetByName( name ) as HOCollected;
		}

		public static void ObjectEnable( string name )
		{
			SetEnabled( name, true );
		}

		public static void ObjectDisable( string name )
		{
			SetEnabled( name, false );
		}

		public static void ObjectsEnable( string[] names )
		{
			foreach( string name in names )
				SetEnabled( name, true );
		}

		public static void ObjectsDisable( string[] names )
		{
			foreach( string name in names )
				SetEnabled( name, false );
		}

		static void SetEnabled( string name, bool enabled )
		{
			HOCollected obj = GetObject( name );
			if( obj != null )
				obj.Enabled = enabled;
		}

		public static void ObjectShow( string name )
		{
			SetVisible( name, true );
		}

		public static void ObjectHide( string name )
		{
			SetVisible( name, false );
		}

		static void SetVisible( string name, bool visible )
		{
			MapObject obj = Entity.GetByName( name ) as MapObject;
			if( obj != null )
				obj.Visible = visible;
		}

		public static int ObjectGetStatus( string name )
		{
			HOCollected obj = GetObject( name );
			return obj != null ? obj.Status : 0;
		}

		public static void ObjectChangeStatus( string name, int status )
		{
			HOCollected obj = GetObject( name );
			if( obj != null )
				obj.Status = status;
		}

		public static void ObjectShowParticles( string name, string particles )
		{
			SetAttachedVisible( name, particles, true );
		}

		public static void ObjectHideParticles( string name, string particles )
		{
			SetAttachedVisible( name, particles, false );
		}

		/// <summary>
		/// Hides the object's attached mesh; true only when it was shown.
		/// </summary>
		public static bool ObjectHideMesh( string name, string mesh )
		{
			MapObjectAttachedObject part = GetAttached( name, mesh );
			if( part == null || !part.Visible )
				return false;
			part.Visible = false;
			return true;
		}

		public static void VisibleQuestionMark( string name, bool visible )
		{
			SetAttachedVisible( name, "QuestionMark", visible );
		}

		static MapObjectAttachedObject GetAttached( string name, string alias )
		{
			MapObject obj = Entity.GetByName( name ) as MapObject;
			return obj != null ? obj.GetAttachedObjectByAlias( alias ) : null;
		}

		static void SetAttachedVisible( string name, string alias, bool visible )
		{
			MapObjectAttachedObject part = GetAttached( name, alias );
			if( part != null )
				part.Visible = visible;
		}

		public static int CollectedItemsCount( string[] names )
		{
			return names.Select( GetObject ).Count( obj => obj != null && obj.Collected );
		}

		/// <summary>
		/// Collects those not collected yet; with hide they also leave the scene.
		/// </summary>
		public static void CollectRestObjects( string[] names, bool hide )
		{
			foreach( string name in names )
			{
				HOCollected obj = GetObject( name );
				if( obj == null || obj.Collected )
					continue;
				if( hide )
					obj.ObjectCollected();
				else
					obj.Collected = true;
			}
		}

		public static void Say( string line )
		{
			GameMap.Instance.AddScreenMessage( "say:" + line );
		}

		public static void SayNPC( string npc, string line )
		{
			GameMap.Instance.AddScreenMessage( string.Format( "say_npc:{0}, {1}", npc, line ) );
		}

		/// <summary>
		/// The avatar's hint; "" clears it.
		/// </summary>
		public static void AvatarHelp( string hint )
		{
			GameMap.Instance.AddScreenMessage( "avatar_help:" + hint );
		}

		public static void StepProgress()
		{
			progress++;
			GameMap.Instance.AddScreenMessage( "progress:" + progress );
		}

		public static void Exec( string command )
		{
			EngineApp.ExecuteConsoleCommand( command );
		}

		public static void AddSmallNote( string key, string text )
		{
			notes[ key ] = text;
			GameMap.Instance.AddScreenMessage( string.Format( "note_add:{0}, {1}", key, text ) );
		}

		/// <summary>
		/// The note reads how many of names are collected out of all: "dinamit 3/9".
		/// </summary>
		public static void AddSmallNote( string key, string name, string[] names )
		{
			AddSmallNote( key, string.Format( "{0} {1}/{2}", name, CollectedItemsCount( names ), names.Length ) );
		}

		/// <summary>
		/// The same out of half of names rounded up: "dinamit 3/5".
		/// </summary>
		public static void AddSmallNoteEasyMode( string key, string name, string[] names )
		{
			AddSmallNote( key, string.Format( "{0} {1}/{2}", name, CollectedItemsCount( names ), ( names.Length + 1 ) / 2 ) );
		}

		/// <summary>
		/// Removes every note whose key starts with prefix.
		/// </summary>
		public static void RemoveNotes( string prefix )
		{
			foreach( string key in notes.Keys.Where( key => key.StartsWith( prefix, StringComparison.Ordinal ) ).ToList() )
			{
				notes.Remove( key );
				GameMap.Instance.AddScreenMessage( "note_remove:" + key );
			}
		}

		public static void SetHelpIndex( string name, int index )
		{
			HOCollected obj = GetObject( name );
			if( obj != null )
				obj.HelpIndex = index;
		}

		public static void SetHelpIndex( string[] names, int index )
		{
			foreach( string name in names )
				SetHelpIndex( name, index );
		}

		public static ToggleSceneManager GetToggleSceneManager( string name )
		{
			return Entity.GetByName( name ) as ToggleSceneManager;
		}

		/// <summary>
		/// Shows or hides the sub-scene; null when there is none of that name.
		/// </summary>
		public static ToggleSceneManager Toggle( string name, bool show )
		{
			ToggleSceneManager toggler = GetToggleSceneManager( name );
			if( toggler != null )
				toggler.Show( show );
			return toggler;
		}

		/// <summary>
		/// Once the three shafts are finished, the avatar's help moves on to the carts' diamonds.
		/// </summary>
		public static void CheckAlmazState()
		{
			if( ObjectGetStatus( "l6_Shahta01_0" ) == 5 && ObjectGetStatus( "l6_Shahta02_0" ) == 5 && ObjectGetStatus( "l6_Shahta03_0" ) == 5 )
				AvatarHelp( "almaz_collect" );
		}
	}
}
