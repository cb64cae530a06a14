// Namespaces that the scripts name only in their using directives.
namespace GameCommon { }
namespace GameCommon.Cameras { }
namespace GameCommon.GUIHelper { }
namespace GameEntities.CharacterSystem { }
namespace GameEntities.VehicleSystem { }
namespace GameEntities.WeaponSystem { }
namespace XmlLevel_LogicSystemScripts { }
namespace SequenceHelperLib { }
