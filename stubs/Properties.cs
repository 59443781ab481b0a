// Lets the tests read the engine stand-in's object list (a test seam, not Unity API).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]
