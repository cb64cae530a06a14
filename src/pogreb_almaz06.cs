/*
 * Gives the owner the same Status-driven click sequence as pogreb_almaz05, with different targets.
 * At Status 0 a click plays "pogreb_6" and enables l6d_Box02_0. At Status 1 a click collects the
 * owner and enables l6d_almaz07_0, then runs the shared note, progress and completion steps for
 * util.pogrebAlmazNames. pogreb_box10's TrackFinished is what sets l6d_almaz06_0 to Status 1.
 * pogreb_almaz07's collect branch enables that object.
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
	public class pogreb_almaz06 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_almaz06(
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
				// Before anything sets Status to 1, each click takes this branch again and repeats
				// the line.
				if (Owner.Status == 0)
				{
					util.Say("pogreb_6");

					var box02 = util.GetObject("l6d_Box02_0");
					if (box02 != null) box02.Enabled = true;
				}
				else if (Owner.Status == 1)
				{
					Owner.ObjectCollected();

					util.ObjectEnable("l6d_almaz07_0");
					util.StepProgress();

					util.AddSmallNote("a11", "sapfir", util.pogrebAlmazNames);
					util.StepProgress();
					util.AvatarHelp("sapfir_pogreb");

					// Only the last of the group to be collected passes this test. It then removes
					// the "a1" notes and sends the inventory-add message.
					if (util.CollectedItemsCount(util.pogrebAlmazNames) == util.pogrebAlmazNames.Length)
					{
						util.RemoveNotes("a1");
						GameEntities.GameMap.Instance.AddScreenMessage("inv_add:Sapfir.png, 29, 642");

						util.Toggle("TogglePogreb", false);
						util.ObjectEnable("l6_Sunduk-verh_0");
						// The chest's help index is one above the current global index, and the
						// global index keeps that new value.
						util.SetHelpIndex("l6_Sunduk-verh_0", ++util.GlobalHelpIndex);

						util.ObjectDisable("l6_Dragon02");
						util.AvatarHelp("sapfir_sunduk");
					}

					// Status 2 fits neither branch, so this object ignores later clicks.
					Owner.Status = 2;
				}
			}
		}



		public void PostCreated( bool loaded )
		{
		}
	}
}
