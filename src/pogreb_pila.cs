/*
 * Starts two paths from one click: the owner's and l6d_Box10_0's. Each path gets a timer. When the
 * owner's track finishes, it is marked done and disabled. The end of l6d_Box10_0's track is what
 * sets l6d_almaz06_0 to Status 1 in pogreb_box10. Pila itself is enabled by pogreb_almaz08 at
 * Status 0.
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
	public class pogreb_pila : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_pila(
			GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			this.__ownerEntity = ownerEntity;

			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if (Engine.EntitySystem.LogicSystemManager.Instance != null)
				{
					Click();
				}
			};
			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity )
			{
				if (Engine.EntitySystem.LogicSystemManager.Instance != null)
				{
					TrackFinished();
				}
			};
		}
		public GameEntities.HOCollected Owner { get { return __ownerEntity; } }

		public void Click()
		{
			// Click checks only Enabled, not Status. Every click before the track finishes
			// restarts both paths and adds timers.
			if (Owner.Enabled)
			{
				Owner.AddTimer();

				Owner.MoveOnPath = MoveTypes.Start ;

				var box10 = util.GetObject("l6d_Box10_0");
				if (box10 != null)
				{
					box10.MoveOnPath = MoveTypes.Start;
					box10.AddTimer();
				}
			}
		}



		public void TrackFinished()
		{
			// Once Enabled is false, later clicks are ignored by the Enabled check in Click.
			if (Owner.Enabled && Owner.Status == 0)
			{
				Owner.Status = 1;
				Owner.Enabled = false;
				Owner.RemoveTimer();
			}
		}
	}
}
