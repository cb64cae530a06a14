using System;
using Example;
using GameEntities;

// The start: it does the engine's part, creating the level and passing on the player's actions,
// one a line, and prints what reached the screen after each.
Level.Create( Array.IndexOf( args, "--easy" ) >= 0 );
string line;
while( ( line = Console.ReadLine() ) != null )
{
	Level.Do( line );
	foreach( string message in GameMap.Instance.ScreenMessages )
		Console.WriteLine( message );
	GameMap.Instance.ScreenMessages.Clear();
}
