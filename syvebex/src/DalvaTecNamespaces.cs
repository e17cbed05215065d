// Namespaces of DalvaTec that ApplyCaseBox and SendCaseClientAgent name in `using` and take nothing from.
// A namespace without types does not reach other assemblies, so they are declared here, where the usings are.
namespace DalvaTec.Log4NetUtil { }
namespace DalvaTec.Util.Key { }
namespace DalvaTec.Vo { }
namespace DalvaTec.Xml.DigitalData { }
