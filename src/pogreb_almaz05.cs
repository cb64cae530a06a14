/*
 * Runs a two-step click sequence on the owner, keyed on its Status. At Status 0 a click plays a
 * line and enables l6d_Topor_0. pogreb_topor's TrackFinished sets l6d_almaz05_0 to Status 1. A
 * click in that state collects the owner, enables l6d_almaz01_0 and updates the "a11" note. Once
 * every name in util.pogrebAlmazNames is collected, it puts Sapfir.png in the inventory and
 * unlocks l6_Sunduk-verh_0.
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
	public class pogreb_almaz05 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_almaz05(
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
		}
		public GameEntities.HOCollected Owner { get { return __ownerEntity; } }

		public void Click()
		{
			if (Owner.Enabled)
			{
				// Status 2 is set after collection and matches neither branch, so every later
				// click does nothing.
				if (Owner.Status == 0)
				{
					util.Say("pogreb_5");

					var topor = util.GetObject("l6d_Topor_0");
					if (topor != null) topor.Enabled = true;
				}
				else if (Owner.Status == 1)
				{
					Owner.ObjectCollected();

					util.ObjectEnable("l6d_almaz01_0");
					// StepProgress is called twice in this branch, around the note update.
					util.StepProgress();

					util.AddSmallNote("a11", "sapfir", util.pogrebAlmazNames);
					util.StepProgress();
					util.AvatarHelp("sapfir_pogreb");

					// Equality holds only on the collection that brings the count up to the array
					// length. The finishing block therefore runs for whichever of the pogreb_almaz
					// scripts collects last.
					if (util.CollectedItemsCount(util.pogrebAlmazNames) == util.pogrebAlmazNames.Length)
					{
						util.RemoveNotes("a1");
						GameEntities.GameMap.Instance.AddScreenMessage("inv_add:Sapfir.png, 29, 642");

						util.Toggle("TogglePogreb", false);
						util.ObjectEnable("l6_Sunduk-verh_0");
						// This is a pre-increment. With GlobalHelpIndex at 5, it becomes 6 and the
						// chest gets help index 6.
						util.SetHelpIndex("l6_Sunduk-verh_0", ++util.GlobalHelpIndex);

						util.ObjectDisable("l6_Dragon02");
						util.AvatarHelp("sapfir_sunduk");
					}

					Owner.Status = 2;
				}
			}
		}



		public void PostCreated( bool loaded )
		{
		}
	}
}
