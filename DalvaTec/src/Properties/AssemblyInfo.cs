using System.Runtime.CompilerServices;

// Fees' S045FeeService client (012, the fuller one in operations) raises this folder's S045FeeService
// EventArgs, whose generated constructors are internal.
[assembly: InternalsVisibleTo("Fees")]
