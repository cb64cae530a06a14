/*
 * Gives the owner the same two-step click sequence as the other pogreb_almaz scripts, but this
 * script advances itself. Its own TrackFinished sets Status to 1, which unlocks the collect
 * branch. At Status 0 a click plays "pogreb_7" and enables l6d_Raketa_0. At Status 1 a click
 * collects the owner, enables l6d_almaz06_0 and runs the shared steps that finish the
 * util.pogrebAlmazNames group once all are collected.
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
	public class pogreb_almaz07 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_almaz07(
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
			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					PostCreated( loaded );

				}
			};
		}
		public GameEntities.HOCollected Owner { get { return __ownerEntity; } }

		public void Click()
		{
			if (Owner.Enabled)
			{
				// Status stays 0 until the owner's track finishes, so until then clicks only
				// repeat this hint.
				if (Owner.Status == 0)
				{
					util.Say("pogreb_7");

					var raketa = util.GetObject("l6d_Raketa_0");
					if (raketa != null) raketa.Enabled = true;
				}
				else if (Owner.Status == 1)
				{
					Owner.ObjectCollected();

					util.ObjectEnable("l6d_almaz06_0");
					util.StepProgress();

					util.AddSmallNote("a11", "sapfir", util.pogrebAlmazNames);
					util.StepProgress();
					util.AvatarHelp("sapfir_pogreb");

					// The group check runs on every collection, but equality is met only when the
					// last name of util.pogrebAlmazNames is collected.
					if (util.CollectedItemsCount(util.pogrebAlmazNames) == util.pogrebAlmazNames.Length)
					{
						util.RemoveNotes("a1");
						GameEntities.GameMap.Instance.AddScreenMessage("inv_add:Sapfir.png, 29, 642");

						util.Toggle("TogglePogreb", false);
						util.ObjectEnable("l6_Sunduk-verh_0");
						// GlobalHelpIndex is incremented before use, so the chest gets the next
						// free index.
						util.SetHelpIndex("l6_Sunduk-verh_0", ++util.GlobalHelpIndex);

						util.ObjectDisable("l6_Dragon02");
						util.AvatarHelp("sapfir_sunduk");
					}

					// Setting Status to 2 ends click handling for this object.
					Owner.Status = 2;
				}
			}
		}



		/// <summary>
		/// This sets Status to 1 whatever the current value is, with no Enabled check. Any track
		/// finish therefore puts the owner into the collect state.
		/// </summary>
		public void TrackFinished()
		{
			Owner.Status = 1;
		}

		public void PostCreated( bool loaded )
		{
		}
	}
}
