/*
 * Handles a click on the owner entity. While the owner is enabled, a click marks it collected,
 * advances the progress counter and plays the "kompas_me" line. l6_Kompas_0 is enabled by
 * sunduk_verh's TrackFinished.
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
	public class kompas : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public kompas(
			GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			this.__ownerEntity = ownerEntity;

			// The sender argument is ignored, and the handler always acts on the stored owner.
			// Like the other handlers, it does nothing while LogicSystemManager.Instance is null.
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
			// Enabled is the only guard, and there is no Status check. A click is acted on each
			// time it arrives while the owner stays enabled.
			if (Owner.Enabled)
			{
				Owner.ObjectCollected();

				util.StepProgress();
				util.Say("kompas_me");
			}
		}



		/// <summary>
		/// This is subscribed in the constructor but its body is empty, so PostCreated has no
		/// effect here.
		/// </summary>
		public void PostCreated( bool loaded )
		{
		}
	}
}
