// The tests and the example store and read back VerificationData (internal) through the
// persistence facade.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("011_RenlaLix.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ObmeRexExample")]
