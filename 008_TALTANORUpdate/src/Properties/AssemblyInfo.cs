using System.Runtime.CompilerServices;

// The tests (tests/UpdateTests) reach the internal updaters and scripts.
[assembly: InternalsVisibleTo("UpdateTests")]
