using System;
using Engine.MapSystem;

namespace GameEntities
{
	/// <summary>
	/// How an object moves along its path.
	/// </summary>
	public enum MoveTypes
	{
		None,
		Start,
		Loop,
	}

	/// <summary>
	/// A map object that the player can click and that can move along a path.
	/// </summary>
	public class Dynamic : MapObject
	{
		public Dynamic( string name )
			: base( name )
		{
		}

		public event Action<Dynamic> Click;
		public event Action<Dynamic> TrackFinished;

		public void OnClick()
		{
			if( Click != null )
				Click( this );
		}

		protected void OnTrackFinished()
		{
			if( TrackFinished != null )
				TrackFinished( this );
		}
	}
}
