using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Zombies.Tests")]
