using System.Runtime.CompilerServices;

// The tests call the program's own internal classes (Game, StateManager, SettingsContainer).
[assembly: InternalsVisibleTo("GameCapture.Tests")]
