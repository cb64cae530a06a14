/*
 * Each test builds a fresh level, plays text actions through Play, and checks the screen messages
 * and object state that follow.
 */
using System.Linq;
using Example;
using GameEntities;
using Xunit;
using static LevelTests.Player;

namespace LevelTests
{
	/// <summary>
	/// The branches and error paths that the jobs rest on.
	/// </summary>
	public class BranchTests
	{
		[Theory]
		[InlineData( "l6_Shahta01_0", "l6_Shahta02_0", "say:shahta_complete02_me" )]
		[InlineData( "l6_Shahta02_0", "l6_Shahta03_0", "say:shahta_complete01_me" )]
		[InlineData( "l6_Shahta03_0", "l6_Shahta01_0", "say:shahta_complete03_me" )]
		public void AShaftClickedWhileAnotherIsInProgressNamesTheBusyOneAndStartsNothing( string busy, string clicked, string line )
		{
			Level.Create( false );
			Play( "click " + busy );
			int before = Screen.Count;
			Play( "click " + clicked );

			// The pairing crosses: a busy first shaft yields the complete02 line and a busy second
			// shaft yields the complete01 line.
			Assert.Equal( new[] { line }, Screen.Skip( before ) );
			Assert.Equal( 0, Get( clicked ).Status );
			Assert.Equal( 0, Get( clicked ).HelpIndex );
		}

		[Theory]
		[InlineData( "l6_Shahta01_0", "say:shahta02_me" )]
		[InlineData( "l6_Shahta02_0", "say:shahta01_me" )]
		[InlineData( "l6_Shahta03_0", "say:shahta03_me" )]
		public void AShaftClickedWithoutItsItemRepeatsItsLine( string shaft, string line )
		{
			Level.Create( false );
			// The wrong item, Sapfir.png, leaves the shaft at status 1 and stays in the cursor,
			// because no inv_remove for it reaches the screen.
			Play( "click " + shaft, "take Sapfir.png", "click " + shaft );

			Assert.Equal( line, Screen.Last() );
			Assert.Equal( 1, Get( shaft ).Status );
			Assert.Equal( "Sapfir.png", GameMap.Instance.Cursor );
		}

		[Fact]
		public void EasyModeShaft3CountsHalfOfEachKindRoundedUp()
		{
			Level.Create( true );
			Play( "click l6_Shahta03_0" );

			// Easy mode halves the normal counts of 4, 5 and 3 rounded up, and (n + 1) / 2 gives
			// 2, 3 and 2, so seven objects are to be collected instead of twelve.
			Assert.Equal( new[] { "counter_add:l6_koleso, 33, 220, 2", "counter_add:l6_shyryp, 33, 270, 3", "counter_add:l6_gaika, 33, 320, 2" },
				Screen.Where( m => m.StartsWith( "counter_add:" ) ) );
			Assert.Equal( 7, CommonFunctions.ObjectsToCollect );
		}

		[Fact]
		public void EasyModeTakesFiveEnabledSticksOfNine()
		{
			Level.Create( true );
			// Before the second shaft is opened, a stick click collects nothing and puts nothing
			// on screen.
			Play( "click l6_Dinamit01_0" );
			Assert.False( Get( "l6_Dinamit01_0" ).Collected );
			Assert.Empty( Screen );

			Play( "click l6_Shahta02_0", "click l6_Dinamit01_0", "click l6_Dinamit02_0", "click l6_Dinamit03_0", "click l6_Dinamit04_0" );
			// Nine sticks halved and rounded up give the target of 5, so four collected sticks are
			// not yet enough for the inventory item.
			Assert.Contains( "note_add:a12, dinamit 0/5", Screen );
			Assert.DoesNotContain( "inv_add:Dinamit.png, 30, 630", Screen );
			Play( "click l6_Dinamit05_0" );

			Assert.Equal( "progress:5", Screen.Last( m => m.StartsWith( "progress:" ) ) );
			Assert.Contains( "inv_add:Dinamit.png, 30, 630", Screen );
			// The fifth stick completes the job, after which the untouched sticks, such as 09,
			// count as collected and are hidden.
			Assert.True( Get( "l6_Dinamit09_0" ).Collected );
			Assert.False( Get( "l6_Dinamit09_0" ).Visible );
		}

		[Fact]
		public void Box02WaitsForTheShotThenThePauseBeforeTheLegsMoveAndLeg2FreesItsSapphireOnce()
		{
			Level.Create( false );
			// The axe and first sapphire steps come first so that the box can be clicked; 1.7
			// seconds later its status is still 1, and by 1.9 seconds it is 2.
			Play( "click l6d_almaz05_0", "click l6d_Topor_0", "wait 1", "click l6d_almaz05_0", "click l6d_almaz01_0", "click l6d_Box02_0", "wait 1", "wait 0.7" );
			Assert.Equal( 1, Get( "l6d_Box02_0" ).Status );
			Play( "wait 0.2" );
			Assert.Equal( 2, Get( "l6d_Box02_0" ).Status );
			// The legs start moving between 3.1 and 3.4 seconds after the box click.
			Play( "wait 1.2" );
			Assert.Equal( MoveTypes.None, Get( "l6d_Knight-leg1_0" ).MoveOnPath );
			Play( "wait 0.3" );
			Assert.Equal( MoveTypes.Start, Get( "l6d_Knight-leg1_0" ).MoveOnPath );
			Assert.Equal( MoveTypes.Start, Get( "l6d_Knight-leg2_0" ).MoveOnPath );

			// Replaying the second leg's path after the sapphire is freed must leave the sapphire
			// at status 2.
			Play( "wait 1", "click l6d_almaz01_0", "play l6d_Knight-leg2_0", "wait 1" );
			Assert.True( Get( "l6d_almaz01_0" ).Collected );
			Assert.Equal( 2, Get( "l6d_almaz01_0" ).Status );
		}

		[Fact]
		public void TheSledgehammerAndTheAxeActOnce()
		{
			Level.Create( false );
			Play( "click l6d_Kuvalda_0", "wait 1" );
			Assert.Equal( MoveTypes.Start, Get( "l6d_almaz04_0" ).MoveOnPath );
			// A second sledgehammer click doesn't start its path, and a forced replay doesn't set
			// the sapphire moving again.
			Play( "wait 1", "click l6d_Kuvalda_0" );
			Assert.Equal( MoveTypes.None, Get( "l6d_Kuvalda_0" ).MoveOnPath );
			Play( "play l6d_Kuvalda_0", "wait 1" );
			Assert.Equal( MoveTypes.None, Get( "l6d_almaz04_0" ).MoveOnPath );

			Play( "click l6d_almaz05_0", "click l6d_Topor_0", "wait 1", "click l6d_almaz05_0", "click l6d_Topor_0" );
			Assert.Equal( MoveTypes.None, Get( "l6d_Topor_0" ).MoveOnPath );
			Play( "play l6d_Topor_0", "wait 1" );
			Assert.Equal( 2, Get( "l6d_almaz05_0" ).Status );
		}
	}
}
