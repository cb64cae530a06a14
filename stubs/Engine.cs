// A plain stand-in for the game engine, which can't be had here. It holds only the members that
// the level's scripts, the game's classes and the start call: entities found by name, their
// creation and tick events, map objects with their attached parts, and a sound and a console that
// print what they are handed.
using System;
using System.Collections.Generic;

namespace Engine
{
	/// <summary>
	/// The engine's sound and console; each prints what it is handed.
	/// </summary>
	public static class EngineApp
	{
		public static void PlaySound( string fileName )
		{
			Console.WriteLine( "sound: " + fileName );
		}

		public static void ExecuteConsoleCommand( string command )
		{
			Console.WriteLine( "console: " + command );
		}
	}
}

namespace Engine.EntitySystem
{
	public class Entity
	{
		/// <summary>
		/// The seconds of one engine tick.
		/// </summary>
		public const float TickDelta = 0.02f;

		static List<Entity> entities = new List<Entity>();

		/// <summary>
		/// A new entity takes the place of an older one of the same name.
		/// </summary>
		public Entity( string name )
		{
			Name = name;
			entities.RemoveAll( e => e.Name == name );
			entities.Add( this );
		}

		public string Name { get; private set; }

		public event Action<Entity, bool> PostCreated;
		public event Action<Entity> Tick;

		public static Entity GetByName( string name )
		{
			return entities.Find( e => e.Name == name );
		}

		public void PostCreate( bool loaded )
		{
			if( PostCreated != null )
				PostCreated( this, loaded );
		}

		/// <summary>
		/// One engine tick of every entity.
		/// </summary>
		public static void TickEntities()
		{
			foreach( Entity entity in entities.ToArray() )
				entity.OnTick();
		}

		protected virtual void OnTick()
		{
			if( Tick != null )
				Tick( this );
		}
	}

	public class LogicSystemManager
	{
		/// <summary>
		/// The running logic system, or null.
		/// </summary>
		public static LogicSystemManager Instance { get; set; }
	}
}

namespace Engine.EntitySystem.LogicSystem
{
	public class LogicEntityObject
	{
		public LogicEntityObject( Entity owner )
		{
		}
	}
}

namespace Engine.MapSystem
{
	/// <summary>
	/// A mesh or particle system attached to a map object.
	/// </summary>
	public class MapObjectAttachedObject
	{
		public string Alias { get; set; }
		public bool Visible { get; set; } = true;
	}

	public class MapObject : Engine.EntitySystem.Entity
	{
		public MapObject( string name )
			: base( name )
		{
		}

		public bool Visible { get; set; } = true;

		public List<MapObjectAttachedObject> AttachedObjects { get; } = new List<MapObjectAttachedObject>();

		public MapObjectAttachedObject GetAttachedObjectByAlias( string alias )
		{
			return AttachedObjects.Find( a => a.Alias == alias );
		}
	}
}

namespace Engine.EntitySystem.Physics { }
namespace Engine.VisualsSystem { }
namespace Engine.Renderer { }
namespace Engine.PhysicsSystem { }
namespace Engine.Utils { }
namespace Engine.MathEx { }
namespace Engine.FileSystem { }
