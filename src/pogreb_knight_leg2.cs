/*
 * Reacts only to the end of the owner's track. The first finish sets the owner's Status to 1 and
 * then enables l6d_almaz01_0 with Status 1. The two knight-leg objects are started together by
 * pogreb_box02's Tick.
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
	public class pogreb_knight_leg2 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_knight_leg2(
			GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			this.__ownerEntity = ownerEntity;
			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					TrackFinished();

				}
			};
		}
		public GameEntities.HOCollected Owner { get { return __ownerEntity; } }

		public void TrackFinished()
		{
			// The Status 0 guard makes this run once, so later track finishes cannot re-enable the
			// object.
			if( Owner.Status == 0 )
			{
				Owner.Status = 1;

				HOCollected ho;
				// The lookup is assigned and tested in one expression, and a missing object is
				// skipped.
				if ((ho = util.GetObject("l6d_almaz01_0")) != null)
				{
					ho.Enabled = true;
					ho.Status = 1;
				}
			}
		}
	}
}
