/*
 * Listens only for the end of the owner's track. Each time the track finishes, it sets
 * l6d_almaz06_0 to Status 1, which puts that object's pogreb_almaz06 script into its collect
 * branch. l6d_Box10_0's path is started by pogreb_pila's Click.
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
	public class pogreb_box10 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;
		public pogreb_box10(
			GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			this.__ownerEntity = ownerEntity;
			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity )
			{
				if (Engine.EntitySystem.LogicSystemManager.Instance != null)
				{
					TrackFinished();
				}
			};
		}
		public GameEntities.HOCollected Owner { get { return __ownerEntity; } }


		/// <summary>
		/// There is no Status or Enabled guard here. Every track finish repeats the assignment, and
		/// nothing happens if the object is not found.
		/// </summary>
		public void TrackFinished()
		{
			HOCollected almaz = util.GetObject("l6d_almaz06_0");
			if (almaz != null)
			{
				almaz.Status = 1;
			}
		}
	}
}
