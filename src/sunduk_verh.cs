/*
 * Runs the owner as a chest with several click states. At Status 0 a click enables l6_Straus_0 and
 * disables the owner, and sets Status 1. The pogreb_almaz scripts later re-enable it once all of
 * util.pogrebAlmazNames are collected. At Status 1 a click succeeds only while Sapfir.png is the
 * cursor. It removes that item and sets Status 3. A click at Status 3 plays the opening path.
 * TrackFinished enables l6_Kompas_0.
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
	public class sunduk_verh : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public sunduk_verh(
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
			if (Owner.Enabled)
			{
				if( Owner.Status == 0 )
				{
					util.ObjectEnable("l6_Straus_0");
					util.Say("straus4_me");

					// Disabling the owner here means Status 1 clicks are ignored until something
					// calls ObjectEnable on it.
					Owner.Enabled = false;
					util.VisibleQuestionMark(Owner.Name, false);

					Owner.Status = 1;

					util.AvatarHelp("sapfir_pogreb");

				}
				else if (Owner.Status == 1)
				{
					// Without the Sapfir.png cursor, Status stays 1 and only the "dragon7" line
					// plays, so the player can retry.
					if ( GameEntities.GameMap.Instance.IsCursor("Sapfir.png") )
					{
						util.AvatarHelp("");
						GameEntities.GameMap.Instance.AddScreenMessage("inv_remove:Sapfir.png");

						// Status jumps from 1 to 3, and no branch here handles Status 2.
						Owner.Status = 3;

						GameEntities.GameMap.Instance.ShowWindow("SapfirSunduk");

						util.StepProgress();

						util.ObjectDisable("l6_Dragon02");

					}
					else
					{
						util.Say("dragon7");
					}
				}
				else if (Owner.Status == 3)
				{
					// Status 4 matches no branch, so the opening path starts only once.
					Owner.Status = 4;
					Owner.AddTimer();

					Owner.MoveOnPath = MoveTypes.Start ;
					Owner.PlaySound("HO/Sounds/main_chest_open.ogg");
				}
			}
		}



		/// <summary>
		/// There is no Status guard, so each track finish repeats these steps. l6_Kompas_0 gets the
		/// fixed help index 100 rather than the next GlobalHelpIndex.
		/// </summary>
		public void TrackFinished()
		{
			Owner.Enabled = false;
			Owner.RemoveTimer();

			util.ObjectEnable("l6_Kompas_0");
			util.SetHelpIndex("l6_Kompas_0", 100);

			util.ObjectHideParticles("l6_Sunduk-niz_0", "Appear");

			util.AvatarHelp("sunduk_kompas");
			util.Say("sunduk_kompas_me");
		}
	}
}
