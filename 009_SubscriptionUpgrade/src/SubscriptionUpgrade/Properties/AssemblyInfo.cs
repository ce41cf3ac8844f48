using System.Runtime.CompilerServices;

// The tests (tests/UpdateTests) reach the internal argument parsing and downloader.
[assembly: InternalsVisibleTo("UpdateTests")]
