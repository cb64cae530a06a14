/*
 * Moves the owner on a click and acts when its track finishes. It sets l6d_almaz05_0 to Status 1,
 * which opens that object's collect branch. It also collects the owner together with l6d_rope09_0
 * and l6d_Box06_0. Both handlers require Enabled and Status 0, so the finish logic runs once.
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
	public class pogreb_topor : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_topor(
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
			if( Owner.Enabled && Owner.Status == 0 )
			{
				Owner.MoveOnPath = MoveTypes.Start;
				Owner.AddTimer();
			}
		}



		public void TrackFinished()
		{
			if( Owner.Enabled && Owner.Status == 0 )
			{
				// Status and Enabled are changed first, so a second track finish fails the guard.
				Owner.Status = 1;
				Owner.Enabled = false ;
				Owner.RemoveTimer();

				var almaz = util.GetObject("l6d_almaz05_0");
				if (almaz != null)
				{
					// This only changes Status. The object's click then takes the collect branch
					// in pogreb_almaz05.
					almaz.Status = 1;
				}

				// Owner.Name is in the list, so the owner itself is collected along with the other
				// two objects, and any name not found is skipped.
				var disableObjects = new[] { Owner.Name, "l6d_rope09_0", "l6d_Box06_0" };
				foreach (var name in disableObjects)
				{
					var o = util.GetObject(name);
					if (o != null)
					{
						o.AddTimer();
						o.ObjectCollected();
					}
				}
			}
		}
	}
}
