/*
 * Turns a click into a path move whose end hands off to l6d_almaz04_0. Click starts the owner's
 * path and timer while it is enabled at Status 0. TrackFinished then marks it done by setting
 * Status 1, disabling it and removing the timer. Finally it starts l6d_almaz04_0 on its own path.
 */
#region Using Directives

using Engine;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.EntitySystem.Physics;
using Engine.MapSystem;
using Engine.VisualsSystem;
using Engine.Renderer;
using Engine.PhysicsSystem;
using Engine.Utils;
using Engine.MathEx;
using Engine.FileSystem;
using GameCommon;
using GameCommon.Cameras;
using GameCommon.GUIHelper;
using GameEntities;
using GameEntities.CharacterSystem;
using GameEntities.VehicleSystem;
using GameEntities.WeaponSystem;
using XmlLevel_LogicSystemScripts;
using SequenceHelperLib;
using util = GameEntities.CommonFunctions;

#endregion
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class pogreb_kuvalda : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_kuvalda(
			GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			this.__ownerEntity = ownerEntity;

			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					Click();

				}
			};
			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					TrackFinished();

				}
			};
		}
		public GameEntities.HOCollected Owner { get { return __ownerEntity; } }

		public void Click()
		{
			// Status stays 0 until the track finishes, so clicks during the move pass this guard
			// again.
			if( Owner.Enabled && Owner.Status == 0 )
			{
				Owner.MoveOnPath = MoveTypes.Start ;
				Owner.AddTimer();
			}
		}



		public void TrackFinished()
		{
			// The same guard as Click keeps the hand-off to a single run. After this, Enabled is
			// false and Status is 1.
			if( Owner.Enabled && Owner.Status == 0 )
			{
				Owner.Status = 1;
				Owner.Enabled = false ;
				Owner.RemoveTimer();

				// The l6d_almaz04_0 object is started with a timer, mirroring what Click does for
				// the owner.
				var almaz = util.GetObject("l6d_almaz04_0");
				if (almaz != null)
				{
					almaz.MoveOnPath = MoveTypes.Start;
					almaz.AddTimer();
				}
			}
		}
	}
}
