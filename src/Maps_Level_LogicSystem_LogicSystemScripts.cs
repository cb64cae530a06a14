/*
 * Runs the level-six mine puzzle. Three mine entities, Shahta01, Shahta02 and Shahta03, each step
 * through a Status machine driven by clicks, and the item, tool, dynamite, cart and dragon
 * entities react to their own clicks and path ends. A mine starts its task at Status 0 only when
 * the other two mines report status 0 or 5, so one mine is worked at a time. Collecting a mine's
 * items leads to an inventory picture that the mine's Status 1 click takes from the cursor to open
 * it. An open mine toggles a scene named from util.ShahtaIndex, and its completion sets a cart
 * looping, sets Status 5 and calls util.CheckAlmazState. The shared state lives in util:
 * GlobalHelpIndex, ShahtaName, SmallNoteKeys and ObjectsToCollect.
 */
using System;
using System.Collections.Generic;
using Engine.MathEx;
using Engine.Renderer;
using Engine.EntitySystem;
using Engine.MapSystem;
using GameEntities;
using util = GameEntities.CommonFunctions;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	/// <summary>
	/// Mine whose task enables the koleso, shyryp and gaika item groups and needs Gaika-2.png on
	/// the cursor to open. Its statuses go 0, 1, 2, 3, 5.
	/// </summary>
	public class Shahta03 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		HOCollected __ownerEntity;
		/// <summary>
		/// Scene manager for this mine's toggled view. It stays null until the mine opens, and the
		/// completion step checks it before forcing the cart visible.
		/// </summary>
		ToggleSceneManager toggler = null;

		/// <summary>
		/// Defines a constructor for the custom object.
		/// </summary>
		/// <param name="ownerEntity">The main entity with which this object is associated.</param>		
		public Shahta03( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			//Register event handlers

			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				// Each handler calls through only while a LogicSystemManager instance exists, so
				// events raised without one do nothing.
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Click(  );
			};

			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};
		}
		public HOCollected Owner
		{
			get { return __ownerEntity; }
		}
		public void Click(  )
		{
			// Completion sets Enabled false, so every later click falls through here and the empty
			// Status 5 branch is not reached.
			if( Owner.Enabled == true )
			{
				int shahta1 = util.ObjectGetStatus( "l6_Shahta01_0" );
				int shahta2 = util.ObjectGetStatus( "l6_Shahta02_0" );

				if( Owner.Status == 0 )
				{
					// A mine may start only when both other mines are at 0 or at 5, the status
					// completion leaves behind.
					if( ( shahta1 == 0 || shahta1 == 5 ) && ( shahta2 == 0 || shahta2 == 5 ) )
					{
						util.Say( "shahta03_me" );
						Owner.Status = 1;

						util.AvatarHelp( "fix_vagonetka" );
						util.AddSmallNote( "a11", "fix_vagonetka" );
						util.AddSmallNote( "a11z", "\n" );

						string[] koleso = { "l6_koleso02_0", "l6_koleso03_0", "l6_koleso04_0", "l6_koleso05_0" };
						util.ObjectsEnable( koleso );
						// The mine takes the next help index and the wheels take the one after it.
						// The shyryp and gaika groups below reuse that same index without
						// incrementing it.
						util.SetHelpIndex( Owner.Name, ++util.GlobalHelpIndex );
						util.SetHelpIndex( koleso, ++util.GlobalHelpIndex );
						// i is the screen row for each HUD group: pictures at 210, 260 and 310,
						// each counter offset by 10 at 220, 270 and 320.
						int i = 210;

						GameMap.Instance.AddScreenMessage( string.Format( "pic_add:l6_koleso.png, 75, {0}", i ) );
						// (n + 1) >> 1 is n / 2 rounded up, so easy mode asks for 2 of the 4
						// wheels and normal mode for all 4.
						if( GameMap.Instance.EasyMode )
							GameMap.Instance.AddScreenMessage( string.Format( "counter_add:l6_koleso, 33, {0}, {1}", i + 10, ( koleso.Length + 1 ) >> 1 ) );
						else
							GameMap.Instance.AddScreenMessage( string.Format( "counter_add:l6_koleso, 33, {0}, {1}", i + 10, koleso.Length ) );
						i += 50;

						string[] shyryp = { "l6_Shyryp01_0", "l6_Shyryp02_0", "l6_Shyryp03_0", "l6_Shyryp04_0", "l6_Shyryp05_0" };
						util.ObjectsEnable( shyryp );
						util.SetHelpIndex( shyryp, util.GlobalHelpIndex );

						GameMap.Instance.AddScreenMessage( string.Format( "pic_add:l6_shyryp.png, 75, {0}", i ) );
						if( GameMap.Instance.EasyMode )
							GameMap.Instance.AddScreenMessage( string.Format( "counter_add:l6_shyryp, 33, {0}, {1}", i + 10, ( shyryp.Length + 1 ) >> 1 ) );
						else
							GameMap.Instance.AddScreenMessage( string.Format( "counter_add:l6_shyryp, 33, {0}, {1}", i + 10, shyryp.Length ) );
						i += 50;

						string[] gaika = { "l6_Gaika01_0", "l6_Gaika02_0", "l6_Gaika03_0" };
						util.ObjectsEnable( gaika );
						util.SetHelpIndex( gaika, util.GlobalHelpIndex );

						GameMap.Instance.AddScreenMessage( string.Format( "pic_add:l6_gaika.png, 75, {0}", i ) );
						if( GameMap.Instance.EasyMode )
							GameMap.Instance.AddScreenMessage( string.Format( "counter_add:l6_gaika, 33, {0}, {1}", i + 10, ( gaika.Length + 1 ) >> 1 ) );
						else
							GameMap.Instance.AddScreenMessage( string.Format( "counter_add:l6_gaika, 33, {0}, {1}", i + 10, gaika.Length ) );

						// The total matches the three counters: 2 + 3 + 2 = 7 in easy mode, 4 + 5
						// + 3 = 12 in normal mode.
						if( GameMap.Instance.EasyMode )
							util.ObjectsToCollect = ( ( koleso.Length + 1 ) >> 1 ) + ( ( shyryp.Length + 1 ) >> 1 ) + ( ( gaika.Length + 1 ) >> 1 );
						else
							util.ObjectsToCollect = koleso.Length + shyryp.Length + gaika.Length;
					}
					else
					{
						// Chooses the line to say when another mine is busy. A busy Shahta01 is
						// tested first and wins if both are busy; otherwise a busy Shahta02 gives
						// shahta_complete01_me.
						switch( shahta1 )
						{
						case 0: case 5:
							{
								switch( shahta2 )
								{
								case 0: case 5: break;
								default: util.Say( "shahta_complete01_me" ); break;
								}
								break;
							}
						default: util.Say( "shahta_complete02_me" ); break;
						}
					}
				}
				else if( Owner.Status == 1 )
				{
					// Opening needs Gaika-2.png on the cursor; any other click repeats the task
					// line.
					if( GameMap.Instance.IsCursor( "Gaika-2.png" ) )
					{
						GameMap.Instance.AddScreenMessage( "inv_remove:Gaika-2.png" );
						Owner.Status = 2;
						util.Say( "shahta_free" );

						util.AvatarHelp( "mine_dimond" );

						util.ShahtaName = Owner.Name;
						util.StepProgress();

						// The name is built by appending util.ShahtaIndex, so an index of 3 gives
						// ToggleShahta03.
						toggler = util.GetToggleSceneManager( "ToggleShahta0" + util.ShahtaIndex );

						// If found, the l6_vagonetka011_0 cart is enabled, gets a timer and starts
						// looping on its path.
						HOCollected obj = util.GetObject( "l6_vagonetka011_0" );
						if( obj != null )
						{
							obj.Enabled = true;
							obj.AddTimer();
							obj.MoveOnPath = MoveTypes.Loop;
						}
					}
					else util.Say( "shahta03_me" );
				}
				else if( Owner.Status == 2 )
				{
					// Each Status 2 click toggles the scene again and replaces toggler with the
					// manager returned.
					toggler = util.Toggle( "ToggleShahta0" + util.ShahtaIndex, true );
				}
				else if( Owner.Status == 3 )
				{
					// The cart is set looping, forced visible in the toggled scene when toggler
					// exists, and moved to status 1. The rest of the completion runs even when the
					// cart is not found.
					HOCollected obj = util.GetObject( "l6_vagonetka01_0" );
					if( obj != null )
					{
						obj.MoveOnPath = MoveTypes.Loop;

						if( toggler != null )
							toggler.ForceSetToggledObjectVisible( "l6_vagonetka01_0" );
						util.ObjectChangeStatus( "l6_vagonetka01_0", 1 );
					}
					util.ObjectHideParticles( Owner.Name, "Shine" );
					// ShahtaName is cleared and Status set to 5 before CheckAlmazState runs. 5 is
					// also the value the other mines' start guard accepts.
					util.ShahtaName = string.Empty;
					Owner.Status = 5;
					Owner.Enabled = false;
					util.CheckAlmazState();
				}
				else if( Owner.Status == 5 )
				{
				}
			}
		}
		public void PostCreated( bool loaded )
		{
			// Creation and load both reset the mine to Status 0; loaded is not used.
			Owner.Status = 0;
		}
	}
	/// <summary>
	/// Mine whose task is to collect seven tools. Instrument.png on the cursor opens it and
	/// collects the l6_Doski_0 boards. Its statuses go 0, 1, 2, 3, 5.
	/// </summary>
	public class Shahta01 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		HOCollected __ownerEntity;
		ToggleSceneManager toggler = null;

		/// <summary>
		/// Defines a constructor for the custom object.
		/// </summary>
		/// <param name="ownerEntity">The main entity with which this object is associated.</param>		
		public Shahta01( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			//Register event handlers

			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Click(  );
			};

			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};
		}
		public HOCollected Owner
		{
			get { return __ownerEntity; }
		}
		public void Click(  )
		{
			if( Owner.Enabled == true )
			{
				int shahta2 = util.ObjectGetStatus( "l6_Shahta02_0" );
				int shahta3 = util.ObjectGetStatus( "l6_Shahta03_0" );

				if( Owner.Status == 0 )
				{
					if( ( shahta2 == 0 || shahta2 == 5 ) && ( shahta3 == 0 || shahta3 == 5 ) )
					{
						util.Say( "shahta02_me" );
						Owner.Status = 1;
						string[] tool = { "l6_pila_0", "l6_lopata_0", "l6_kuvalda_0", "l6_Topor_0", "l6_Kluch_0", "l6_Ploskogubci_0", "l6_Otvertka_0" };
						util.ObjectsEnable( tool );
						util.SetHelpIndex( Owner.Name, ++util.GlobalHelpIndex );
						util.SetHelpIndex( tool, ++util.GlobalHelpIndex );

						util.AvatarHelp( "find_tools" );

						// Each tool's HUD picture name replaces _0 with .png, so l6_pila_0 becomes
						// l6_pila.png. The rows run at x 65 from y 175 in steps of 40 up to 415.
						// SmallNoteKeys maps the tool name to that picture so tool.Click can
						// remove it.
						int i = 175;
						for( int q = 0; q < tool.Length; q++ )
						{
							GameMap.Instance.AddScreenMessage( string.Format( "pic_add:{0}, 65, {1}", tool[ q ].Replace( "_0", ".png" ), i ) );
							i += 40; util.SmallNoteKeys[ tool[ q ] ] = tool[ q ].Replace( "_0", ".png" );
						}
					}
					else
					{
						// A busy Shahta02 is tested first and gives shahta_complete01_me.
						// Otherwise a busy Shahta03 gives shahta_complete03_me.
						switch( shahta2 )
						{
						case 0: case 5:
							{
								switch( shahta3 )
								{
								case 0: case 5: break;
								default: util.Say( "shahta_complete03_me" ); break;
								}
								break;
							}
						default: util.Say( "shahta_complete01_me" ); break;
						}
					}
				}
				else if( Owner.Status == 1 )
				{
					// Opening consumes Instrument.png and records this mine in ShahtaName before
					// the status changes. The boards are given a timer and marked collected.
					if( GameMap.Instance.IsCursor( "Instrument.png" ) )
					{
						GameMap.Instance.AddScreenMessage( "inv_remove:Instrument.png" );
						util.ShahtaName = Owner.Name;
						Owner.Status = 2;

						HOCollected obj = util.GetObject( "l6_Doski_0" );
						if( obj != null )
						{
							obj.AddTimer();
							obj.ObjectCollected();
						}
						util.Say( "shahta_free" );

						util.AvatarHelp( "mine_dimond" );

						util.StepProgress();

						toggler = util.GetToggleSceneManager( "ToggleShahta0" + util.ShahtaIndex );
					}
					else util.Say( "shahta02_me" );
				}
				else if( Owner.Status == 2 )
				{
					toggler = util.Toggle( "ToggleShahta0" + util.ShahtaIndex, true );
				}
				else if( Owner.Status == 3 )
				{
					// Completion disables this mine, then enables the l6_vagonetka03_0 cart, makes
					// it visible in the toggled scene, loops it on its path and sets its status to
					// 1.
					util.ObjectDisable( Owner.Name );
					HOCollected obj = util.GetObject( "l6_vagonetka03_0" );
					if( obj != null )
					{
						if( toggler != null )
							toggler.ForceSetToggledObjectVisible( "l6_vagonetka03_0" );
						util.ObjectEnable( "l6_vagonetka03_0" );
						obj.MoveOnPath = MoveTypes.Loop;
						util.ObjectChangeStatus( "l6_vagonetka03_0", 1 );
					}
					util.ObjectHideParticles( Owner.Name, "Shine" );
					util.ShahtaName = string.Empty;
					Owner.Status = 5;
					Owner.Enabled = false;
					util.CheckAlmazState();
				}
				else if( Owner.Status == 5 )
				{
				}
			}
		}
		public void PostCreated( bool loaded )
		{
			Owner.Status = 0;
		}
	}
	/// <summary>
	/// Mine opened with dynamite. Nine sticks are enabled, Dinamit.png on the cursor blows up the
	/// stone, and Tick waits out the explosion. Statuses go 0, 1, 2 (exploding), 3 (toggle), 4
	/// (completion), 5.
	/// </summary>
	public class Shahta02 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		HOCollected __ownerEntity;
		ToggleSceneManager toggler = null;

		/// <summary>
		/// Defines a constructor for the custom object.
		/// </summary>
		/// <param name="ownerEntity">The main entity with which this object is associated.</param>		
		public Shahta02( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			//Register event handlers

			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Click(  );
			};

			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};

			// Only this mine handles Tick, which moves it from Status 2 to 3 after a delay.
			ownerEntity.Tick += delegate( Engine.EntitySystem.Entity __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Tick(  );
			};
		}
		public HOCollected Owner
		{
			get { return __ownerEntity; }
		}
		public void Click(  )
		{
			if( Owner.Enabled == true )
			{
				int shahta1 = util.ObjectGetStatus( "l6_Shahta01_0" );
				int shahta3 = util.ObjectGetStatus( "l6_Shahta03_0" );

				if( Owner.Status == 0 )
				{
					if( ( shahta1 == 0 || shahta1 == 5 ) && ( shahta3 == 0 || shahta3 == 5 ) )
					{
						util.Say( "shahta01_me" );
						Owner.Status = 1;
						string[] dinamit = { "l6_Dinamit01_0", "l6_Dinamit02_0", "l6_Dinamit03_0", "l6_Dinamit04_0",
							"l6_Dinamit05_0", "l6_Dinamit06_0", "l6_Dinamit07_0", "l6_Dinamit08_0" ,"l6_Dinamit09_0" };
						util.ObjectsEnable( dinamit );
						util.SetHelpIndex( Owner.Name, ++util.GlobalHelpIndex );
						util.SetHelpIndex( dinamit, ++util.GlobalHelpIndex );

						util.AvatarHelp( "find_dinamite" );

						util.AddSmallNote( "a11", "find_dinamite" );
						util.AddSmallNote( "a11z", "\n" );

						// The a12 note lists the sticks. Easy mode uses the easy-mode note, which
						// matches dinamit.Click collecting half of them.
						if( GameMap.Instance.EasyMode )
							util.AddSmallNoteEasyMode( "a12", "dinamit", dinamit );
						else
							util.AddSmallNote( "a12", "dinamit", dinamit );
					}
					else
					{
						switch( shahta1 )
						{
						case 0: case 5:
							{
								switch( shahta3 )
								{
								case 0: case 5: break;
								default: util.Say( "shahta_complete03_me" ); break;
								}
								break;
							}
						default: util.Say( "shahta_complete02_me" ); break;
						}
					}
				}
				else if( Owner.Status == 1 )
				{
					if( GameMap.Instance.IsCursor( "Dinamit.png" ) )
					{
						GameMap.Instance.AddScreenMessage( "inv_remove:Dinamit.png" );
						// The explosion particles and sound start, the stone is hidden, and Status
						// 2 begins the timed wait. Clicks during Status 2 match no branch and do
						// nothing.
						util.ObjectShowParticles( Owner.Name, "Explode" );
						Owner.PlaySound( "HO/Sounds/main_explose.ogg" );
						util.ObjectHide( "l6_Stone_0" );
						Owner.Status = 2;
						util.Say( "shahta_free" );

						util.AvatarHelp( "mine_dimond" );

						util.StepProgress();

						util.ShahtaName = Owner.Name;
						toggler = util.GetToggleSceneManager( "ToggleShahta0" + util.ShahtaIndex );
					}
					else util.Say( "shahta01_me" );
				}
				else if( Owner.Status == 3 )
				{
					// Here the scene toggle happens at Status 3, not 2, because Status 2 is the
					// explosion wait.
					toggler = util.Toggle( "ToggleShahta0" + util.ShahtaIndex, true );
				}
				else if( Owner.Status == 4 )
				{
					// Completion mirrors Shahta01's with the l6_vagonetka02_0 cart, and it also
					// hides any remaining Explode particles.
					util.ObjectDisable( Owner.Name );
					HOCollected obj = util.GetObject( "l6_vagonetka02_0" );
					if( obj != null )
					{
						if( toggler != null )
							toggler.ForceSetToggledObjectVisible( "l6_vagonetka02_0" );
						util.ObjectEnable( "l6_vagonetka02_0" );
						obj.MoveOnPath = MoveTypes.Loop;
						util.ObjectChangeStatus( "l6_vagonetka02_0", 1 );
					}
					util.ObjectHideParticles( Owner.Name, "Shine" );
					util.ObjectHideParticles( Owner.Name, "Explode" );
					util.ShahtaName = string.Empty;
					Owner.Status = 5;
					Owner.Enabled = false;
					util.CheckAlmazState();
				}
				else if( Owner.Status == 5 )
				{
				}
			}
		}
		public void PostCreated( bool loaded )
		{
			Owner.Status = 0;
		}
		/// <summary>
		/// Seconds left of the explosion effect. It counts down only while the mine is enabled at
		/// Status 2, and nothing here resets it.
		/// </summary>
		float particleTime = 4f;
		public void Tick(  )
		{
			if( Owner.Enabled && Owner.Status == 2 )
			{
				// Subtracts each tick's elapsed time. With a TickDelta of 0.05, the particles hide
				// and Status becomes 3 after 80 ticks.
				particleTime -= Engine.EntitySystem.Entity.TickDelta;
				if( particleTime <= 0f )
				{
					util.ObjectHideParticles( Owner.Name, "Explode" );
					Owner.Status = 3;
				}
			}
		}
	}
	/// <summary>
	/// One dynamite stick. Each click collects it and updates the a12 note, and the click that
	/// reaches the goal puts Dinamit.png in the inventory.
	/// </summary>
	public class dinamit : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		HOCollected __ownerEntity;

		/// <summary>
		/// Defines a constructor for the custom object.
		/// </summary>
		/// <param name="ownerEntity">The main entity with which this object is associated.</param>		
		public dinamit( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			//Register event handlers

			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Click(  );
			};

			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};
		}
		public HOCollected Owner
		{
			get { return __ownerEntity; }
		}
		public void Click(  )
		{
			string[] dinamit = { "l6_Dinamit01_0", "l6_Dinamit02_0", "l6_Dinamit03_0", 
				"l6_Dinamit04_0", "l6_Dinamit05_0", "l6_Dinamit06_0", "l6_Dinamit07_0", "l6_Dinamit08_0", "l6_Dinamit09_0" };

			// A disabled stick takes the else branch in easy mode too, where Enabled is checked.
			if( Owner.Enabled == true && GameMap.Instance.EasyMode )
			{
				Owner.ObjectCollected();
				util.AddSmallNoteEasyMode( "a12", "dinamit", dinamit );

				// The easy goal is half the sticks rounded up: ceil(9 / 2f) = 5.
				int i = ( int )Math.Ceiling( dinamit.Length / 2f );
				util.StepProgress();
				// Equality fires on the click that brings the count to 5. The remaining sticks are
				// then collected and disabled, so no more clicks count.
				if( util.CollectedItemsCount( dinamit ) == i )
				{
					util.CollectRestObjects( dinamit, true );
					util.ObjectsDisable( dinamit );
					util.RemoveNotes( "a1" );

					GameMap.Instance.AddScreenMessage( "inv_add:Dinamit.png, 30, 630" );
					util.AvatarHelp( "explose_stones" );
				}
			}
			else
			{
				// A disabled stick is not collected in either mode.
				if( Owner.Enabled == true )
				{
					Owner.ObjectCollected();
					util.AddSmallNote( "a12", "dinamit", dinamit );

					util.StepProgress();
					// Normal mode needs all 9 sticks, so none are left to collect in bulk.
					if( util.CollectedItemsCount( dinamit ) == dinamit.Length )
					{
						util.RemoveNotes( "a1" );
						GameMap.Instance.AddScreenMessage( "inv_add:Dinamit.png, 30, 630" );
						util.AvatarHelp( "explose_stones" );
					}
				}
			}
		}
		public void PostCreated( bool loaded )
		{
			// Creation starts the stick's timer and leaves its Status unchanged.
			Owner.AddTimer();
		}
	}
	/// <summary>
	/// Green dragon that is hidden after creation, becomes clickable when its track finishes, and
	/// speaks on clicks.
	/// </summary>
	public class dragon02 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		HOCollected __ownerEntity;

		/// <summary>
		/// Defines a constructor for the custom object.
		/// </summary>
		/// <param name="ownerEntity">The main entity with which this object is associated.</param>		
		public dragon02( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			//Register event handlers

			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Click(  );
			};

			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					TrackFinished(  );
			};
		}
		public HOCollected Owner
		{
			get { return __ownerEntity; }
		}
		public void PostCreated( bool loaded )
		{
			Owner.Status = 0;
			Owner.Visible = false;
		}
		public void Click(  )
		{
			// Clicks while disabled or at Status 0 do nothing. After dragon6, each later click
			// repeats dragon7.
			if( Owner.Enabled == true )
				if( Owner.Status == 1 )
				{
					util.SayNPC( "Dragon-green", "dragon6" );
					Owner.Status = 2;
				}
				else if( Owner.Status == 2 )
				{
					util.SayNPC( "Dragon-green", "dragon7" );
				}
		}
		public void TrackFinished(  )
		{
			util.Exec( "Skip hide" );
			util.ObjectHideParticles( Owner.Name, "Appear" );
			// Status and Enabled are set before OnClick, so a Click raised from it finds the
			// Status 1 branch, says dragon6 and moves to 2.
			Owner.Status = 1;
			Owner.Enabled = true;
			Owner.OnClick();
		}
	}
	/// <summary>
	/// Cart that carries a diamond. Its clicks call util.CheckAlmazState, and the end of its track
	/// reveals l6_almaz02_0.
	/// </summary>
	public class vagonetka02 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		HOCollected __ownerEntity;

		/// <summary>
		/// Defines a constructor for the custom object.
		/// </summary>
		/// <param name="ownerEntity">The main entity with which this object is associated.</param>		
		public vagonetka02( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			//Register event handlers

			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Click(  );
			};

			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					TrackFinished(  );
			};
		}
		public HOCollected Owner
		{
			get { return __ownerEntity; }
		}
		public void PostCreated( bool loaded )
		{
			Owner.AddTimer();
		}
		public void Click(  )
		{
			if( Owner.Enabled )
				util.CheckAlmazState();
		}
		public void TrackFinished(  )
		{
			// The diamond is shown and enabled, and the cart disabled, only when ObjectHideMesh
			// returns true. Otherwise the cart stays enabled and clickable.
			if( util.ObjectHideMesh( Owner.Name, "almaz" ) )
			{
				util.ObjectShow( "l6_almaz02_0" );
				util.ObjectEnable( "l6_almaz02_0" );
				Owner.Enabled = false;
			}
		}
	}
	/// <summary>
	/// Collectable tool for Shahta01's task.
	/// </summary>
	public class tool : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		HOCollected __ownerEntity;

		/// <summary>
		/// Defines a constructor for the custom object.
		/// </summary>
		/// <param name="ownerEntity">The main entity with which this object is associated.</param>		
		public tool( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			//Register event handlers

			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Click(  );
			};

			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};
		}
		public HOCollected Owner
		{
			get { return __ownerEntity; }
		}
		public void Click(  )
		{
			if( Owner.Enabled )
			{
				Owner.ObjectCollected();
				util.StepProgress();

				string note;
				// A tool missing from SmallNoteKeys is still collected and counted but changes no
				// HUD. When removing an entry leaves the dictionary empty, Instrument.png goes to
				// the inventory for Shahta01's Status 1 click.
				if( util.SmallNoteKeys.TryGetValue( Owner.Name, out note ) )
				{
					GameMap.Instance.AddScreenMessage( string.Format( "pic_remove:{0}", note ) );
					util.SmallNoteKeys.Remove( Owner.Name );
					if( util.SmallNoteKeys.Count == 0 )
					{
						GameMap.Instance.AddScreenMessage( "inv_add:Instrument.png, 26, 625" );
						util.AvatarHelp( "break_wood" );
					}
				}
			}
		}
		public void PostCreated( bool loaded )
		{
		}
	}
	/// <summary>
	/// Works like vagonetka02 but reveals l6_almaz01_0. Shahta03's completion is what sets
	/// l6_vagonetka01_0 looping.
	/// </summary>
	public class vagonetka01 : Engine.EntitySystem.LogicSystem.LogicEntityObject
	{
		HOCollected __ownerEntity;

		/// <summary>
		/// Defines a constructor for the custom object.
		/// </summary>
		/// <param name="ownerEntity">The main entity with which this object is associated.</param>		
		public vagonetka01( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			//Register event handlers

			ownerEntity.PostCreated += delegate( Engine.EntitySystem.Entity __entity, bool loaded )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					Click(  );
			};

			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
					TrackFinished(  );
			};
		}
		public HOCollected Owner
		{
			get { return __ownerEntity; }
		}
		public void PostCreated( bool loaded )
		{
			Owner.AddTimer();
		}
		public void Click(  )
		{
			if( Owner.Enabled ) util.CheckAlmazState();
		}
		public void TrackFinished(  )
		{
			if( util.ObjectHideMesh( Owner.Name, "almaz" ) )
			{
				util.ObjectShow( "l6_almaz01_0" );
				util.ObjectEnable( "l6_almaz01_0" );
				Owner.Enabled = false;
			}
		}
	}
}
