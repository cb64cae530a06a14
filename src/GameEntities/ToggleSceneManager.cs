using System.Collections.Generic;
using Engine.EntitySystem;

namespace GameEntities
{
	/// <summary>
	/// The objects of one sub-scene of the level, shown or hidden together.
	/// </summary>
	public class ToggleSceneManager : Entity
	{
		string[] objectNames;
		List<string> forcedVisible = new List<string>();

		public ToggleSceneManager( string name, params string[] objectNames )
			: base( name )
		{
			this.objectNames = objectNames;
		}

		public void Show( bool show )
		{
			foreach( string name in objectNames )
				if( show || forcedVisible.Contains( name ) )
					CommonFunctions.ObjectShow( name );
				else
					CommonFunctions.ObjectHide( name );
		}

		/// <summary>
		/// The object shows and stays shown whatever the toggle.
		/// </summary>
		public void ForceSetToggledObjectVisible( string name )
		{
			forcedVisible.Add( name );
			CommonFunctions.ObjectShow( name );
		}
	}
}
