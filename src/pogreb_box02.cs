/*
 * Drives a timed chain from one click. At Status 0 a click starts the owner's path with "Shoot"
 * particles and a sound. TrackFinished moves it to Status 1 and disables it. Tick then counts
 * through two delays in Status 1 and 2. In Status 3 it starts the paths of both knight-leg
 * objects, and it ends at Status 4. Tick checks only Status, so the countdown continues after the
 * owner is disabled.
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
	public class pogreb_box02 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_box02(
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
			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					PostCreated( loaded );

				}
			};
			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					TrackFinished();

				}
			};
			ownerEntity.Tick += delegate( Engine.EntitySystem.Entity __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					Tick();
				}
			};
		}
		public GameEntities.HOCollected Owner { get { return __ownerEntity; } }

		/// <summary>
		/// This is the remaining delay before the particles are hidden, reduced by TickDelta each
		/// tick in Status 1. It is never reset, so the sequence runs once per instance.
		/// </summary>
		float _shootTime = 0.8f;
		/// <summary>
		/// This is the second delay, counted down only in Status 2, before the knight legs are
		/// started.
		/// </summary>
		float _shootTimeAfter = 1.4f;

		public void Click()
		{
			// The Status 0 guard stops a second click from restarting the path and sound.
			if (Owner.Enabled && Owner.Status == 0)
			{
				Owner.AddTimer();

				Owner.MoveOnPath = MoveTypes.Start;
				util.ObjectShowParticles(Owner.Name, "Shoot");
				Owner.PlaySound("HO/Sounds/main_exploding.ogg");
			}
		}



		public void PostCreated(bool loaded)
		{
		}

		public void TrackFinished()
		{
			// Once the owner is disabled, later track finishes leave Status alone.
			if (Owner.Enabled)
			{
				Owner.Status = 1;
				Owner.Enabled = false ;
			}
		}

		public void Tick()
		{
			if (Owner.Status == 1)
			{
				_shootTime -= Entity.TickDelta;
				// The check is <= 0, so the step fires on the first tick that the accumulated
				// TickDelta reaches 0.8, even if it overshoots.
				if (_shootTime <= 0)
				{
					util.ObjectHideParticles(Owner.Name, "Shoot");
					Owner.Status = 2;
				}
			}
			else if (Owner.Status == 2)
			{
				_shootTimeAfter -= Entity.TickDelta;
				if (_shootTimeAfter <= 0)
				{
					Owner.Status = 3;
				}
			}
			else if (Owner.Status == 3)
			{
				// Status 3 lasts a single tick. Each leg with a resolvable name gets its path
				// started and a timer, and a missing name is skipped. Status 4 then stops further
				// Tick work.
				HOCollected legObject;
				var legsObjects = new[] { "l6d_Knight-leg1_0", "l6d_Knight-leg2_0" };
				foreach (var name in legsObjects)
				{
					legObject = util.GetObject(name);
					if (legObject != null)
					{
						legObject.MoveOnPath = MoveTypes.Start;
						legObject.AddTimer();
					}
				}

				Owner.Status = 4;
			}
		}

	}
}
