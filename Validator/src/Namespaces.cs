// Namespace that Editor_CaseDigest names in `using` and takes nothing from. A namespace without types does not
// reach other assemblies, so it is declared here, where the using is.
namespace syvebex.s050.source.vo { }
