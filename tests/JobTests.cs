/*
 * Plays each job of the level from a fresh Level.Create through text actions and checks the
 * messages and object state at its end. Several tests set a shaft's status directly with a status
 * action before its final click, and they reuse the Dynamite and Cellar action lists.
 */
using System.Linq;
using Example;
using GameEntities;
using Xunit;
using static LevelTests.Player;

namespace LevelTests
{
	/// <summary>
	/// One test a job of the level, played through the start's actions.
	/// </summary>
	public class JobTests
	{
		[Fact]
		public void Shaft3CartRepair()
		{
			Level.Create( false );
			// The cart is hidden first so the test can see the shaft's job show it again; shaft 3
			// pairs with cart 01.
			Get( "l6_vagonetka01_0" ).Visible = false;
			Play( "click l6_Shahta03_0", "take Gaika-2.png", "click l6_Shahta03_0", "wait 1", "click l6_Shahta03_0" );
			Assert.True( Get( "l6_vagonetka01_0" ).Visible );
			Assert.False( Get( "l6_vagonetka011_0" ).Enabled );
			Assert.Equal( MoveTypes.Loop, Get( "l6_vagonetka011_0" ).MoveOnPath );
			// Setting status 3 directly puts the shaft at the step that the next click finishes.
			Play( "status l6_Shahta03_0 3", "click l6_Shahta03_0" );

			Assert.Equal( new[] { "say:shahta03_me", "avatar_help:fix_vagonetka", "note_add:a11, fix_vagonetka", "note_add:a11z, \n",
				"pic_add:l6_koleso.png, 75, 210", "counter_add:l6_koleso, 33, 220, 4",
				"pic_add:l6_shyryp.png, 75, 260", "counter_add:l6_shyryp, 33, 270, 5",
				"pic_add:l6_gaika.png, 75, 310", "counter_add:l6_gaika, 33, 320, 3",
				"inv_remove:Gaika-2.png", "say:shahta_free", "avatar_help:mine_dimond", "progress:1" }, Screen );
			// The three counters of 4, 5 and 3 add up to the 12 objects to collect.
			Assert.Equal( 12, CommonFunctions.ObjectsToCollect );
			Assert.True( Get( "l6_Gaika03_0" ).Enabled );
			Assert.Equal( 2, Get( "l6_Shyryp01_0" ).HelpIndex );
			Assert.Equal( MoveTypes.Loop, Get( "l6_vagonetka01_0" ).MoveOnPath );
			Assert.Equal( 1, Get( "l6_vagonetka01_0" ).Status );
			Assert.Equal( 5, Get( "l6_Shahta03_0" ).Status );
			// An empty ShahtaName means that no shaft is open any more.
			Assert.Equal( "", CommonFunctions.ShahtaName );
		}

		[Fact]
		public void Shaft1Tools()
		{
			Level.Create( false );
			// Shaft 1 pairs with cart 03 in the togglers.
			Get( "l6_vagonetka03_0" ).Visible = false;
			Play( "click l6_Shahta01_0", "click l6_pila_0", "click l6_lopata_0", "click l6_kuvalda_0", "click l6_Topor_0",
				"click l6_Kluch_0", "click l6_Ploskogubci_0", "click l6_Otvertka_0",
				"take Instrument.png", "click l6_Shahta01_0", "click l6_Shahta01_0" );
			Assert.True( Get( "l6_vagonetka03_0" ).Visible );
			Play( "status l6_Shahta01_0 3", "click l6_Shahta01_0" );

			Assert.Equal( "pic_add:l6_Otvertka.png, 65, 415", Screen.Last( m => m.StartsWith( "pic_add:" ) ) );
			// Each of the seven tools has its picture removed, and the instrument enters the
			// inventory only right after the last one, l6_Otvertka.png.
			Assert.Equal( 7, Screen.Count( m => m.StartsWith( "pic_remove:" ) ) );
			Assert.Equal( Screen.IndexOf( "pic_remove:l6_Otvertka.png" ) + 1, Screen.IndexOf( "inv_add:Instrument.png, 26, 625" ) );
			Assert.Contains( "avatar_help:break_wood", Screen );
			Assert.Equal( new[] { "inv_remove:Instrument.png", "say:shahta_free", "avatar_help:mine_dimond", "progress:8" }, Screen.Skip( Screen.Count - 4 ) );
			Assert.True( Get( "l6_Doski_0" ).Collected );
			Assert.True( Get( "l6_vagonetka03_0" ).Enabled );
			Assert.Equal( MoveTypes.Loop, Get( "l6_vagonetka03_0" ).MoveOnPath );
			Assert.Equal( 1, Get( "l6_vagonetka03_0" ).Status );
			Assert.Equal( 5, Get( "l6_Shahta01_0" ).Status );
		}

		[Fact]
		public void Shaft2Dynamite()
		{
			Level.Create( false );
			Get( "l6_vagonetka02_0" ).Visible = false;
			Play( Dynamite );
			// Clicking the shaft with dynamite starts a wait: 3.9 seconds later its status is 2,
			// and by 4.1 seconds the next click brings the cart back.
			Play( "take Dinamit.png", "click l6_Shahta02_0", "wait 3.9" );
			Assert.Equal( 2, Get( "l6_Shahta02_0" ).Status );
			Play( "wait 0.2", "click l6_Shahta02_0" );
			Assert.True( Get( "l6_vagonetka02_0" ).Visible );
			Play( "status l6_Shahta02_0 4", "click l6_Shahta02_0" );

			// Five messages lie between the final 9/9 note and the dynamite entering the
			// inventory.
			Assert.Equal( Screen.IndexOf( "note_add:a12, dinamit 9/9" ) + 5, Screen.IndexOf( "inv_add:Dinamit.png, 30, 630" ) );
			Assert.Equal( new[] { "avatar_help:explose_stones", "inv_remove:Dinamit.png", "say:shahta_free", "avatar_help:mine_dimond", "progress:10" },
				Screen.Skip( Screen.Count - 5 ) );
			Assert.False( Get( "l6_Stone_0" ).Visible );
			Assert.True( Get( "l6_vagonetka02_0" ).Enabled );
			Assert.Equal( MoveTypes.Loop, Get( "l6_vagonetka02_0" ).MoveOnPath );
			Assert.Equal( 1, Get( "l6_vagonetka02_0" ).Status );
			Assert.Equal( 5, Get( "l6_Shahta02_0" ).Status );
		}

		[Fact]
		public void CartsBringUpTheirDiamondsOnceAndThreeFinishedShaftsMoveTheHelpOn()
		{
			Level.Create( false );
			Play( Dynamite );
			// All three shafts are finished except for the last click on shaft 3, so the help must
			// not have moved on yet.
			Play( "take Dinamit.png", "click l6_Shahta02_0", "wait 4.1", "status l6_Shahta02_0 4", "click l6_Shahta02_0",
				"click l6_vagonetka02_0", "click l6_Shahta01_0", "click l6_pila_0", "click l6_lopata_0", "click l6_kuvalda_0",
				"click l6_Topor_0", "click l6_Kluch_0", "click l6_Ploskogubci_0", "click l6_Otvertka_0", "take Instrument.png",
				"click l6_Shahta01_0", "status l6_Shahta01_0 3", "click l6_Shahta01_0",
				"click l6_Shahta03_0", "take Gaika-2.png", "click l6_Shahta03_0", "status l6_Shahta03_0 3" );
			Assert.DoesNotContain( "avatar_help:almaz_collect", Screen );
			Play( "click l6_Shahta03_0" );
			// Finishing the third shaft moves the help on to almaz_collect.
			Assert.Equal( "avatar_help:almaz_collect", Screen.Last() );
			Screen.Clear();
			Play( "click l6_vagonetka02_0" );
			// The cart click puts only the hint on screen, and its diamonds appear a second later.
			Assert.Equal( new[] { "avatar_help:almaz_collect" }, Screen );

			Play( "wait 1" );
			Assert.True( Get( "l6_almaz01_0" ).Enabled );
			Assert.True( Get( "l6_almaz02_0" ).Enabled );
			Assert.False( Get( "l6_vagonetka02_0" ).Enabled );
			// A diamond collected by hand stays hidden when the cart is clicked again, and the
			// hint is all that reaches the screen.
			Get( "l6_almaz02_0" ).ObjectCollected();
			Play( "wait 1", "click l6_vagonetka02_0" );
			Assert.False( Get( "l6_almaz02_0" ).Visible );
			Assert.Equal( new[] { "avatar_help:almaz_collect" }, Screen );
		}

		[Fact]
		public void DragonSpeaksAtItsFlightsEndThenAtEachClick()
		{
			Level.Create( false );
			// The dragon starts hidden, and a click before its flight puts nothing on screen.
			Assert.False( Get( "l6_Dragon02" ).Visible );
			Play( "click l6_Dragon02", "play l6_Dragon02", "wait 1", "click l6_Dragon02", "click l6_Dragon02" );

			Assert.Equal( new[] { "say_npc:Dragon-green, dragon6", "say_npc:Dragon-green, dragon7", "say_npc:Dragon-green, dragon7" }, Screen );
		}

		[Fact]
		public void CellarSapphires()
		{
			Level.Create( false );
			Play( Cellar );

			// The four sapphires are freed in pogrebAlmazNames order, and each one raises the a11
			// count by one.
			Assert.Equal( new[] { "say:pogreb_5", "say:pogreb_6", "say:pogreb_7", "say:pogreb_8" }, Screen.Where( m => m.StartsWith( "say:" ) ) );
			Assert.Equal( new[] { "note_add:a11, sapfir 1/4", "note_add:a11, sapfir 2/4", "note_add:a11, sapfir 3/4", "note_add:a11, sapfir 4/4" },
				Screen.Where( m => m.StartsWith( "note_add:" ) ) );
			// The job ends by removing the count note, adding the sapphire to the inventory and
			// pointing the help at the chest.
			Assert.Equal( new[] { "note_remove:a11", "inv_add:Sapfir.png, 29, 642", "avatar_help:sapfir_sunduk" }, Screen.Skip( Screen.Count - 3 ) );
			Assert.All( CommonFunctions.pogrebAlmazNames, name => Assert.True( Get( name ).Collected ) );
			Assert.True( Get( "l6d_Topor_0" ).Collected );
			Assert.True( Get( "l6d_Box06_0" ).Collected );
			Assert.False( Get( "l6d_Pila_0" ).Enabled );
			Assert.False( Get( "l6d_Knight-leg1_0" ).Visible );
			Assert.True( Get( "l6_Sunduk-verh_0" ).Enabled );
			Assert.Equal( 1, Get( "l6_Sunduk-verh_0" ).HelpIndex );
			// The cellar job also disables the dragon and leaves l6d_almaz04_0 on its path.
			Assert.False( Get( "l6_Dragon02" ).Enabled );
			Assert.Equal( MoveTypes.Start, Get( "l6d_almaz04_0" ).MoveOnPath );
		}

		[Fact]
		public void ChestTakesTheSapphireAndRevealsTheCompass()
		{
			Level.Create( false );
			// A click before the cellar is done disables the chest and points the help at the
			// cellar; the cellar job enables the chest again.
			Play( "click l6_Sunduk-verh_0" );
			Assert.False( Get( "l6_Sunduk-verh_0" ).Enabled );
			Play( Cellar );
			Play( "take Straus.png", "click l6_Sunduk-verh_0" );
			// A wrong item, Straus.png, gets the dragon7 line.
			Assert.Equal( "say:dragon7", Screen.Last() );
			Play( "take Sapfir.png", "click l6_Sunduk-verh_0", "click l6_Sunduk-verh_0", "wait 1" );

			Assert.Equal( new[] { "say:straus4_me", "avatar_help:sapfir_pogreb" }, Screen.Take( 2 ) );
			Assert.True( Get( "l6_Straus_0" ).Enabled );
			Assert.Equal( new[] { "avatar_help:", "inv_remove:Sapfir.png", "window_show:SapfirSunduk", "progress:9",
				"avatar_help:sunduk_kompas", "say:sunduk_kompas_me" }, Screen.Skip( Screen.Count - 6 ) );
			// The cursor empties because inv_remove:Sapfir.png matches it in
			// GameMap.AddScreenMessage.
			Assert.Null( GameMap.Instance.Cursor );
			Assert.False( Get( "l6_Sunduk-verh_0" ).Enabled );
			Assert.True( Get( "l6_Kompas_0" ).Enabled );
			Assert.Equal( 100, Get( "l6_Kompas_0" ).HelpIndex );
		}

		[Fact]
		public void OneClickCollectsTheCompass()
		{
			Level.Create( false );
			// Early clicks on the compass and the chest must not block the later steps.
			Play( "click l6_Kompas_0", "click l6_Sunduk-verh_0" );
			Play( Cellar );
			Play( "take Sapfir.png", "click l6_Sunduk-verh_0", "click l6_Sunduk-verh_0", "wait 1" );
			Screen.Clear();
			Play( "click l6_Kompas_0", "click l6_Kompas_0" );

			// The second compass click adds nothing, because the first one collected the compass.
			Assert.Equal( new[] { "progress:10", "say:kompas_me" }, Screen );
			Assert.True( Get( "l6_Kompas_0" ).Collected );
		}
	}
}
