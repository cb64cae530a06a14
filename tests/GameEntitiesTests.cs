/*
 * Checks HOCollected path timing, note removal by key prefix and the cursor rule of
 * GameMap.AddScreenMessage directly, without building the level.
 */
using System.Linq;
using Engine.EntitySystem;
using GameEntities;
using Xunit;

// The level's state is static, so the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace LevelTests
{
	/// <summary>
	/// The rules of the game's own classes that the jobs rest on.
	/// </summary>
	public class GameEntitiesTests
	{
		[Fact]
		public void PathEndsOnceOnStartAtEveryEndOnLoopAndNotWithoutTimer()
		{
			// Each test starts with a new GameMap, so StartLevel resets the shared notes and
			// counters.
			new GameMap( false );
			HOCollected once = new HOCollected( "test_once" );
			HOCollected looping = new HOCollected( "test_looping" );
			HOCollected stopped = new HOCollected( "test_stopped" );
			int onceEnds = 0, loopEnds = 0, stoppedEnds = 0;
			once.TrackFinished += delegate( Dynamic entity ) { onceEnds++; };
			looping.TrackFinished += delegate( Dynamic entity ) { loopEnds++; };
			stopped.TrackFinished += delegate( Dynamic entity ) { stoppedEnds++; };
			once.AddTimer();
			once.MoveOnPath = MoveTypes.Start;
			looping.AddTimer();
			looping.MoveOnPath = MoveTypes.Loop;
			stopped.MoveOnPath = MoveTypes.Start;

			// With the default PathLength of 1 second, 49 ticks reach 0.98 seconds, short of the
			// 0.99 end, and the 50th tick ends the path.
			for( int i = 0; i < 49; i++ )
				Entity.TickEntities();
			Assert.Equal( 0, onceEnds );
			for( int i = 0; i < 101; i++ )
				Entity.TickEntities();

			Assert.Equal( 1, onceEnds );
			Assert.Equal( MoveTypes.None, once.MoveOnPath );
			// Over 150 ticks the looping path ends at ticks 50, 100 and 150, while the object
			// without a timer never advances.
			Assert.Equal( 3, loopEnds );
			Assert.Equal( MoveTypes.Loop, looping.MoveOnPath );
			Assert.Equal( 0, stoppedEnds );
		}

		[Fact]
		public void NotesAreRemovedByPrefixInKeyOrder()
		{
			new GameMap( false );
			CommonFunctions.AddSmallNote( "a12", "dinamit 0/9" );
			CommonFunctions.AddSmallNote( "a11", "find_dinamite" );
			CommonFunctions.AddSmallNote( "b1", "other" );
			CommonFunctions.AddSmallNote( "a11z", "\n" );

			// The SortedDictionary orders keys ordinally, so a11 comes before a11z and a12, and b1
			// is kept.
			CommonFunctions.RemoveNotes( "a1" );

			Assert.Equal( new[] { "note_remove:a11", "note_remove:a11z", "note_remove:a12" },
				GameMap.Instance.ScreenMessages.Where( m => m.StartsWith( "note_remove:" ) ) );
		}

		[Fact]
		public void RemovingTheCursorsItemEmptiesTheCursor()
		{
			new GameMap( false );
			GameMap.Instance.Cursor = "Dinamit.png";

			// Only an inv_remove that names the held item clears the cursor.
			GameMap.Instance.AddScreenMessage( "inv_remove:Instrument.png" );
			Assert.True( GameMap.Instance.IsCursor( "Dinamit.png" ) );
			GameMap.Instance.AddScreenMessage( "inv_remove:Dinamit.png" );
			Assert.Null( GameMap.Instance.Cursor );
		}
	}
}
