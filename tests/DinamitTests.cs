using System.Linq;
using Example;
using Xunit;
using static LevelTests.Player;

namespace LevelTests
{
	public class DinamitTests
	{
		[Fact]
		public void EasyModeTakesFiveEnabledSticksOfNine()
		{
			Level.Create( true );
			Play( "click l6_Dinamit01_0" );
			Assert.False( Get( "l6_Dinamit01_0" ).Collected );
			Assert.Empty( Screen );

			Play( "click l6_Shahta02_0", "click l6_Dinamit01_0", "click l6_Dinamit02_0", "click l6_Dinamit03_0", "click l6_Dinamit04_0" );
			Assert.Contains( "note_add:a12, dinamit 0/5", Screen );
			Assert.DoesNotContain( "inv_add:Dinamit.png, 30, 630", Screen );
			Play( "click l6_Dinamit05_0" );

			Assert.Equal( "progress:5", Screen.Last( m => m.StartsWith( "progress:" ) ) );
			Assert.Contains( "inv_add:Dinamit.png, 30, 630", Screen );
			Assert.True( Get( "l6_Dinamit09_0" ).Collected );
			Assert.False( Get( "l6_Dinamit09_0" ).Visible );
		}
	}
}
