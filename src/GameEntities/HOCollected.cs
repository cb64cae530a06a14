using Engine;
using Engine.EntitySystem;

namespace GameEntities
{
	/// <summary>
	/// A hidden object of the level: it can be enabled, collected and moved along its path.
	/// </summary>
	public class HOCollected : Dynamic
	{
		MoveTypes moveOnPath;
		float pathTime;
		bool timer;

		public HOCollected( string name )
			: base( name )
		{
		}

		public bool Enabled { get; set; }
		public int Status { get; set; }
		public int HelpIndex { get; set; }
		public bool Collected { get; set; }

		/// <summary>
		/// The seconds that the path takes, from the scene data.
		/// </summary>
		public float PathLength { get; set; } = 1f;

		/// <summary>
		/// Start or Loop starts the path from its beginning.
		/// </summary>
		public MoveTypes MoveOnPath
		{
			get { return moveOnPath; }
			set
			{
				moveOnPath = value;
				pathTime = 0;
			}
		}

		public void AddTimer()
		{
			timer = true;
		}

		public void RemoveTimer()
		{
			timer = false;
		}

		protected override void OnTick()
		{
			base.OnTick();
			if( !timer || moveOnPath == MoveTypes.None )
				return;
			pathTime += Entity.TickDelta;
			// Half a tick of leeway keeps the float sum from missing the end.
			if( pathTime >= PathLength - Entity.TickDelta / 2 )
			{
				OnTrackFinished();
				MoveOnPath = moveOnPath == MoveTypes.Loop ? MoveTypes.Loop : MoveTypes.None;
			}
		}

		public void ObjectCollected()
		{
			Collected = true;
			Enabled = false;
			Visible = false;
		}

		public void PlaySound( string fileName )
		{
			EngineApp.PlaySound( fileName );
		}
	}
}
