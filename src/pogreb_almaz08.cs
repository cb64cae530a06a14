/*
 * Gives the owner the same two-step click sequence as the other pogreb_almaz scripts. At Status 0
 * a click plays "pogreb_8" and enables l6d_Pila_0, whose click starts l6d_Box10_0. At Status 1 a
 * click collects the owner and runs the shared note, progress and completion steps. Unlike the
 * others, it enables no further object. This script never sets Status to 1 itself.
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
	public class pogreb_almaz08 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_almaz08(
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
				// Each click at Status 0 repeats the line and re-enables the pila object.
				if (Owner.Status == 0)
				{
					util.Say("pogreb_8");

					var pila = util.GetObject("l6d_Pila_0");
					if (pila != null) pila.Enabled = true;
				}
				else if (Owner.Status == 1)
				{
					Owner.ObjectCollected();

					// This is the only collect branch with no ObjectEnable before the first
					// StepProgress.
					util.StepProgress();

					util.AddSmallNote("a11", "sapfir", util.pogrebAlmazNames);
					util.StepProgress();
					util.AvatarHelp("sapfir_pogreb");

					// The completion block runs only when this collection makes the count equal to
					// the length of util.pogrebAlmazNames.
					if (util.CollectedItemsCount(util.pogrebAlmazNames) == util.pogrebAlmazNames.Length)
					{
						util.RemoveNotes("a1");
						GameEntities.GameMap.Instance.AddScreenMessage("inv_add:Sapfir.png, 29, 642");

						util.Toggle("TogglePogreb", false);
						util.ObjectEnable("l6_Sunduk-verh_0");
						util.SetHelpIndex("l6_Sunduk-verh_0", ++util.GlobalHelpIndex);

						util.ObjectDisable("l6_Dragon02");
						util.AvatarHelp("sapfir_sunduk");
					}

					// After collection, Status 2 makes later clicks fall through both branches.
					Owner.Status = 2;
				}
			}
		}



		public void PostCreated( bool loaded )
		{
		}
	}
}
